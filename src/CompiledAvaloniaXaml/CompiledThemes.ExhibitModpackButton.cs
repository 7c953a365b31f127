using System;
using System.ComponentModel;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;

namespace CompiledAvaloniaXaml;

public partial class CompiledThemes
{
    private partial class XamlClosure_16
    {
        /// <summary>
        /// BaseExhibitModpackButtonTheme: what both card layouts share. The card in the template
        /// draws every visible surface, so the button itself stays transparent and borderless and
        /// lets its content fill it.
        /// </summary>
        public static object Build_1(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            var theme = new ControlTheme { TargetType = typeof(global::Polymerium.Avalonia.Controls.ExhibitModpackButton) };
            context.PushParent(theme);
            theme.Add(new Setter(TemplatedControl.BackgroundProperty, Brushes.Transparent));
            theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)));
            theme.Add(new Setter(TemplatedControl.PaddingProperty, new Thickness(0)));
            theme.Add(new Setter(ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Stretch));
            theme.Add(new Setter(ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Stretch));
            theme.Add(new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)));
            context.PopParent();
            return theme;
        }

        /// <summary>
        /// ListExhibitModpackButtonTheme: the grid theme of Build_6 (its base, hover, pressed and
        /// disabled looks) with the list-row card of Build_3 as template.
        /// </summary>
        public static unsafe object Build_2(IServiceProvider serviceProvider)
        {
            var theme = (ControlTheme)Build_6(serviceProvider);
            var context = CreateContext(serviceProvider);
            context.PushParent(theme);
            foreach (var setter in theme.Setters)
                if (setter is Setter { Property: var property } templateSetter && property == TemplatedControl.TemplateProperty)
                {
                    var template = new ControlTemplate();
                    context.PushParent(template);
                    template.Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                        (nint)(delegate*<IServiceProvider, object>)&Build_3, context);
                    context.PopParent();
                    templateSetter.Value = template;
                }

            context.PopParent();
            return theme;
        }

        /// <summary>
        /// The panel of a tag list: tags flow left to right and wrap onto further lines, 4 apart.
        /// </summary>
        public static object Build_8(IServiceProvider serviceProvider)
        {
            var context = CreateContext(serviceProvider);
            context.IntermediateRoot = new WrapPanel();
            var panel = (WrapPanel)context.IntermediateRoot;
            ((ISupportInitialize)panel).BeginInit();
            panel.SetValue(WrapPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
            panel.SetValue(WrapPanel.ItemSpacingProperty, 4d, BindingPriority.Template);
            panel.SetValue(WrapPanel.LineSpacingProperty, 4d, BindingPriority.Template);
            ((ISupportInitialize)panel).EndInit();
            return panel;
        }
    }
}
