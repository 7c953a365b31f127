/*
 * Builds the visual tree that a templated control shows: a Panel stacking a Border with an inner
 * Indicator border, a GlowBorder and a ContentPresenter in one cell. Template bindings pass the
 * control's background, border, corner radius, padding and content through to these parts. Each
 * part is registered by name in the template's name scope so styles and control code can find it.
 * Transitions with durations from static resources animate brush, thickness and opacity changes.
 * Every element is built between BeginInit and EndInit, and the root ends last, after all its
 * children.
 */
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace CompiledAvaloniaXaml
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public partial class CompiledTemplates
    {
        private partial class DateRangePickerThemeBuilder
        {
            public static object BuildTemplate(IServiceProvider serviceProvider)
            {
                // Resource lookups, name registration and the intermediate root all go through
                // this one context.
                var context = CreateContext(serviceProvider);

                // Sets the target property only for the lookup so the extension can provide a
                // value for that property, then clears it so the next lookup does not inherit it.
                object StaticResource(string key, AvaloniaProperty targetProperty)
                {
                    context.ProvideTargetProperty = targetProperty;
                    var value = new StaticResourceExtension(key).ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    return value;
                }

                // A resource can come back as a binding, which must be bound instead of stored as
                // a plain value; any other value is set at the given priority.
                static void SetResourceValue(AvaloniaObject target, AvaloniaProperty property, object value, BindingPriority priority)
                {
                    if (value is BindingBase binding)
                        target.Bind(property, binding);
                    else
                        target.SetValue(property, value, priority);
                }

                var root = new Panel();
                // Marks the Panel as the root under construction while its descendants are still
                // being built.
                context.IntermediateRoot = root;
                root.BeginInit();

                var border = new Border();
                border.BeginInit();
                root.Children.Add(border);
                border.Name = "Border";
                // Registering the name is what makes the part findable; setting Name alone does
                // not add it to this scope.
                context.AvaloniaNameScope.Register("Border", border);
                border.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty).ProvideValue());
                border.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty).ProvideValue());
                border.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty).ProvideValue());
                border.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty).ProvideValue());

                var borderBrushTransition = new BrushTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = Border.BorderBrushProperty,
                };
                // The duration is a local value on the transition object itself, taken from the
                // shared ControlNormalAnimationDuration resource.
                SetResourceValue(borderBrushTransition, TransitionBase.DurationProperty,
                    StaticResource("ControlNormalAnimationDuration", TransitionBase.DurationProperty), BindingPriority.LocalValue);
                var borderThicknessTransition = new ThicknessTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = Border.BorderThicknessProperty,
                };
                SetResourceValue(borderThicknessTransition, TransitionBase.DurationProperty,
                    StaticResource("ControlNormalAnimationDuration", TransitionBase.DurationProperty), BindingPriority.LocalValue);
                // Template priority lets a local value set on this part still override the
                // transitions.
                border.SetValue(Animatable.TransitionsProperty,
                    new Transitions { borderBrushTransition, borderThicknessTransition }, BindingPriority.Template);

                var indicator = new Border();
                indicator.BeginInit();
                // The indicator is the outer border's single child, so it sits inside that
                // border's thickness and matches its corner radius.
                border.Child = indicator;
                indicator.Name = "Indicator";
                context.AvaloniaNameScope.Register("Indicator", indicator);
                SetResourceValue(indicator, Border.BackgroundProperty,
                    StaticResource("OverlayHalfBackgroundBrush", Border.BackgroundProperty), BindingPriority.Template);
                indicator.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty).ProvideValue());
                // Starts fully transparent, so the indicator is invisible until something raises
                // its opacity, and the opacity transition then fades it in.
                indicator.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);

                var opacityTransition = new DoubleTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = Visual.OpacityProperty,
                };
                SetResourceValue(opacityTransition, TransitionBase.DurationProperty,
                    StaticResource("ControlNormalAnimationDuration", TransitionBase.DurationProperty), BindingPriority.LocalValue);
                indicator.SetValue(Animatable.TransitionsProperty,
                    new Transitions { opacityTransition }, BindingPriority.Template);
                // Inner elements end initialisation before their parents, the reverse of the
                // BeginInit order.
                indicator.EndInit();
                border.EndInit();

                var glowBorder = new Border();
                glowBorder.BeginInit();
                root.Children.Add(glowBorder);
                glowBorder.Name = "GlowBorder";
                context.AvaloniaNameScope.Register("GlowBorder", glowBorder);
                SetResourceValue(glowBorder, Border.BorderBrushProperty,
                    StaticResource("TransparentBrush", Border.BorderBrushProperty), BindingPriority.Template);
                // A fixed 2-unit ring with a transparent brush keeps its layout space, so giving
                // it a visible brush changes only colour, animated by the transition below.
                glowBorder.SetValue(Border.BorderThicknessProperty, new Thickness(2d, 2d, 2d, 2d), BindingPriority.Template);
                glowBorder.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty).ProvideValue());

                var glowBrushTransition = new BrushTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = Border.BorderBrushProperty,
                };
                // The glow uses ControlFasterAnimationDuration, unlike the other parts, which use
                // ControlNormalAnimationDuration.
                SetResourceValue(glowBrushTransition, TransitionBase.DurationProperty,
                    StaticResource("ControlFasterAnimationDuration", TransitionBase.DurationProperty), BindingPriority.LocalValue);
                glowBorder.SetValue(Animatable.TransitionsProperty,
                    new Transitions { glowBrushTransition }, BindingPriority.Template);
                glowBorder.EndInit();

                // Added last to the Panel, so the content draws above both borders in the shared
                // cell.
                var contentPresenter = new ContentPresenter();
                contentPresenter.BeginInit();
                root.Children.Add(contentPresenter);
                contentPresenter.Name = "ContentPresenter";
                context.AvaloniaNameScope.Register("ContentPresenter", contentPresenter);
                contentPresenter.Bind(ContentPresenter.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty).ProvideValue());
                contentPresenter.Bind(ContentPresenter.HorizontalContentAlignmentProperty, new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty).ProvideValue());
                contentPresenter.Bind(ContentPresenter.VerticalContentAlignmentProperty, new TemplateBinding(ContentControl.VerticalContentAlignmentProperty).ProvideValue());
                // Content and ContentTemplate come from ContentControl properties, so the
                // templated control must be a ContentControl for these bindings to resolve.
                contentPresenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty).ProvideValue());
                contentPresenter.Bind(ContentPresenter.ContentTemplateProperty, new TemplateBinding(ContentControl.ContentTemplateProperty).ProvideValue());
                contentPresenter.Bind(ContentPresenter.ForegroundProperty, new TemplateBinding(TemplatedControl.ForegroundProperty).ProvideValue());
                contentPresenter.EndInit();

                // Ends the root only after every child has ended, and the finished Panel is
                // returned as the template's tree.
                root.EndInit();
                return root;
            }
        }
    }
}
