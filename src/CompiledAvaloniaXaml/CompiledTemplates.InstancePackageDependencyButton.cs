using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Transformation;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledTemplates
{
    private partial class TemplateClosure
    {
        /// <summary>
        /// The control theme of InstancePackageDependencyButton: a borderless row whose template is
        /// BuildContent; the overlay shows while the pointer is over the row and the accent bar
        /// slides in while it is checked.
        /// </summary>
        public static unsafe object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var theme = new ControlTheme { TargetType = typeof(global::Polymerium.Avalonia.Controls.InstancePackageDependencyButton) };
            context.PushParent(theme);
            context.ProvideTargetProperty = XamlIlHelpers.ins();
            var cornerRadius = new StaticResourceExtension("SmallCornerRadius").ProvideValue(context);
            context.ProvideTargetProperty = null;
            theme.Add(new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent));
            theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Brushes.Transparent));
            theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)));
            theme.Add(new Setter(TemplatedControl.CornerRadiusProperty, cornerRadius));
            theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(8, 6)));
            theme.Add(new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)));
            var template = new ControlTemplate();
            context.PushParent(template);
            template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&BuildContent, context);
            context.PopParent();
            theme.Add(new Setter(TemplatedControl.TemplateProperty, template));
            var hover = new Style(x => x.Nesting().Class(":pointerover").Template().OfType<Border>().Name("Overlay"));
            hover.Add(new Setter(Visual.OpacityProperty, 1d));
            theme.Add(hover);
            var selected = new Style(x => x.Nesting().Class(":checked").Template().OfType<Border>().Name("Indicator"));
            selected.Add(new Setter(Visual.OpacityProperty, 1d));
            selected.Add(new Setter(Visual.RenderTransformProperty, TransformOperations.Parse("translateX(0px)")));
            theme.Add(selected);
            context.PopParent();
            return theme;
        }
    }
}
