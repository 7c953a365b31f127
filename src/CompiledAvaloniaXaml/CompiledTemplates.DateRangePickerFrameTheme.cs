/*
 * Builds the control theme for DateRangePicker: default setters take brushes, corner radius, font
 * size and padding from static resources, a template setter supplies the visual tree built by
 * BuildTemplate, and nested styles recolour the control for the :error and :disabled states. The
 * same service provider is used by the resource lookup and is also passed to the deferred template
 * factory, so both resolve against the same context.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Styling;
using Polymerium.Avalonia.Controls;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledTemplates
    {
        private partial class DateRangePickerThemeBuilder
        {
            public static unsafe object BuildDateRangePickerTheme(IServiceProvider serviceProvider)
            {
                // Each call builds a new StaticResourceExtension and resolves the key once against
                // the captured service provider, so the setters store the resolved value rather
                // than a live lookup.
                object Resource(string key) => new StaticResourceExtension(key).ProvideValue(serviceProvider);

                var theme = new ControlTheme { TargetType = typeof(DateRangePicker) };
                theme.Add(new Setter(TemplatedControl.BackgroundProperty, Resource("ControlTranslucentHalfBackgroundBrush")));
                theme.Add(new Setter(TemplatedControl.BorderBrushProperty, Resource("TransparentBrush")));
                // The 1-pixel border takes up space but shows nothing, because the brush above is
                // transparent until the :disabled style below swaps it.
                theme.Add(new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1.0, 1.0, 1.0, 1.0)));
                theme.Add(new Setter(TemplatedControl.CornerRadiusProperty, Resource("MediumCornerRadius")));
                theme.Add(new Setter(TemplatedControl.FontSizeProperty, Resource("MediumFontSize")));
                theme.Add(new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left));
                theme.Add(new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center));
                theme.Add(new Setter(TemplatedControl.PaddingProperty, Resource("DateRangePickerPadding")));

                // The template content is deferred: BuildTemplate runs once per templated control,
                // so each instance gets its own visual tree. Passing it as a function pointer is
                // why this method is unsafe.
                var template = new ControlTemplate
                {
                    Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                        (nint)(delegate*<IServiceProvider, object>)&BuildTemplate, serviceProvider)
                };
                theme.Add(new Setter(TemplatedControl.TemplateProperty, template));

                // The selector reaches into the template and matches only a Border named "Border".
                // A template part with a different type or name would get no error background.
                var errorStyle = new Style(x => x.Nesting().Class(":error").Template().OfType<Border>().Name("Border"));
                errorStyle.Add(new Setter(Border.BackgroundProperty, Resource("ControlDangerBackgroundBrush")));
                theme.Add(errorStyle);

                // The disabled state is split across two styles. This one changes properties on
                // the DateRangePicker itself, and the next one needs its own template selector to
                // reach the inner Border.
                var disabledStyle = new Style(x => x.Nesting().Class(":disabled"));
                disabledStyle.Add(new Setter(TemplatedControl.BackgroundProperty, Resource("ControlDisabledInteractiveBackgroundBrush")));
                disabledStyle.Add(new Setter(TemplatedControl.BorderBrushProperty, Resource("ControlDisabledInteractiveBorderBrush")));
                disabledStyle.Add(new Setter(TemplatedControl.ForegroundProperty, Resource("ControlDisabledForegroundBrush")));
                theme.Add(disabledStyle);

                var disabledBorderStyle = new Style(x => x.Nesting().Class(":disabled").Template().OfType<Border>().Name("Border"));
                disabledBorderStyle.Add(new Setter(Border.BackgroundProperty, Resource("ControlDisabledBackgroundBrush")));
                disabledBorderStyle.Add(new Setter(Border.BorderBrushProperty, Resource("ControlDisabledBorderBrush")));
                theme.Add(disabledBorderStyle);

                return theme;
            }
        }
    }
}
