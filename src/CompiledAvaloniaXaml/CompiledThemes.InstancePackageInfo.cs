using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    private partial class XamlClosure_26
    {
        /// <summary>
        /// InstancePackageInfoTemplate: the loaded look of an instance's package card, the tree of
        /// Build_4 built for each package info shown.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var template = new DataTemplate();
            context.PushParent(template);
            template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&Build_4, context);
            context.PopParent();
            return template;
        }
    }
}
