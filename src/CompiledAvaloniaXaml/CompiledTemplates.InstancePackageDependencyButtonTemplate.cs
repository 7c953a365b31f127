/*
 * Builds the visual tree for a templated control that shows one package dependency. The tree has a
 * root panel holding an inner content panel and a selection indicator. The content panel stacks a
 * background border, a three-column grid (thumbnail, title, tags) and an overlay. BuildContent
 * creates each element in turn and registers the named parts in the template's name scope. Every
 * value goes through the same shared context: ProvideValue and StaticResource resolve markup
 * extensions against it, CreateBinding builds binding paths, and ApplyValue either binds or sets
 * the result. CreateTransition gives each animated property the same easing and a duration taken
 * from a resource.
 */
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using Avalonia.Media.Transformation;
using Irihi.Lingua.Extensions;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledTemplates
    {
        private partial class TemplateClosure
        {
            public static object BuildContent(IServiceProvider serviceProvider)
            {
                // One context serves the whole build; every helper below receives it, so resource
                // and target-property state flows through this single object.
                var context = CreateContext(serviceProvider);

                var container = new Panel();
                // The root is recorded on the context before any child is built, so every later
                // ProvideValue call that receives this context already sees it.
                context.IntermediateRoot = container;
                container.Name = "Container";
                context.AvaloniaNameScope.Register("Container", container);

                var content = new Panel();
                container.Children.Add(content);
                // The 4-pixel left inset leaves room for the 3-pixel indicator that is added to
                // the root panel rather than to this content panel.
                content.SetValue(Layoutable.MarginProperty, new Thickness(4, 2, 4, 2), BindingPriority.Template);

                var background = new Border();
                content.Children.Add(background);
                background.Name = "Background";
                context.AvaloniaNameScope.Register("Background", background);
                // These template bindings forward the templated control's own Background,
                // BorderBrush, BorderThickness and CornerRadius, so this border draws the
                // control's chrome.
                background.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty).ProvideValue());
                background.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty).ProvideValue());
                background.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty).ProvideValue());
                background.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty).ProvideValue());
                // Brush transitions animate later changes to the fill and border brushes instead
                // of switching them instantly.
                background.SetValue(Animatable.TransitionsProperty, new Transitions
                {
                    CreateTransition(context, new BrushTransition(), Border.BackgroundProperty),
                    CreateTransition(context, new BrushTransition(), Border.BorderBrushProperty)
                }, BindingPriority.Template);

                var grid = new Grid();
                content.Children.Add(grid);
                // The control's Padding becomes the grid's margin, which insets the row content
                // inside the background border.
                grid.Bind(Layoutable.MarginProperty, new TemplateBinding(TemplatedControl.PaddingProperty).ProvideValue());
                // The Auto columns size to the icon and the tags, and the star column takes
                // whatever width remains. With a 300-pixel grid, a 24-pixel icon and 80 pixels of
                // tags, the title gets 300 - 24 - 80 - 2×12 spacing = 172 pixels.
                grid.ColumnDefinitions = new ColumnDefinitions
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Auto)
                };
                grid.SetValue(Grid.ColumnSpacingProperty, 12d, BindingPriority.Template);

                var icon = new Border();
                grid.Children.Add(icon);
                icon.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                icon.SetValue(Layoutable.WidthProperty, 24d, BindingPriority.Template);
                icon.SetValue(Layoutable.HeightProperty, 24d, BindingPriority.Template);
                // The corner radius comes from a resource, so ApplyValue is used because the
                // resolved value could be either a binding or a plain value.
                ApplyValue(icon, Border.CornerRadiusProperty, StaticResource(context, Border.CornerRadiusProperty, "SmallCornerRadius"), BindingPriority.Template);
                var iconBrush = new ImageBrush();
                // The thumbnail is bound into an ImageBrush that fills the 24×24 border, so the
                // image is drawn with that border's rounded corners.
                ApplyValue(iconBrush, ImageBrush.SourceProperty, ProvideValue(context, ImageBrush.SourceProperty, CreateBinding(XamlIlHelpers.Thumbnail()).ProvideValue), BindingPriority.LocalValue);
                icon.SetValue(Border.BackgroundProperty, iconBrush, BindingPriority.Template);

                var title = new TextBlock();
                grid.Children.Add(title);
                title.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                title.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                ApplyValue(title, TextBlock.FontSizeProperty, StaticResource(context, TextBlock.FontSizeProperty, "LargeFontSize"), BindingPriority.Template);
                // The title text is bound to the Title property. Because its column is star-sized,
                // text that is too long is trimmed with an ellipsis (next lines) instead of
                // pushing the tags aside.
                ApplyValue(title, TextBlock.TextProperty, ProvideValue(context, TextBlock.TextProperty, CreateBinding(XamlIlHelpers.Title()).ProvideValue), BindingPriority.LocalValue);
                title.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);

                var tags = new StackPanel();
                grid.Children.Add(tags);
                tags.SetValue(Grid.ColumnProperty, 2, BindingPriority.Template);
                tags.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                tags.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
                tags.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);

                var requiredTag = new Huskui.Avalonia.Controls.Tag();
                tags.Children.Add(requiredTag);
                requiredTag.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                // This tag is shown only while the bound IsRequired value is true.
                ApplyValue(requiredTag, Visual.IsVisibleProperty, ProvideValue(context, Visual.IsVisibleProperty, CreateBinding(XamlIlHelpers.IsRequired()).ProvideValue), BindingPriority.LocalValue);
                // The tag's text comes from a translation key, so it follows the active language
                // rather than being fixed here.
                ApplyValue(requiredTag, ContentControl.ContentProperty, ProvideValue(context, ContentControl.ContentProperty, new TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.InstancePackageDependencyButton_RequiredTagText).ProvideValue), BindingPriority.Template);

                var refCountTag = new Huskui.Avalonia.Controls.Tag();
                tags.Children.Add(refCountTag);
                refCountTag.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                // The count label is built from inline runs: the translated label, a literal
                // space, and the bound count. A count of 3 reads as the label followed by " 3".
                var refCountText = new TextBlock();
                refCountTag.Content = refCountText;
                var refCountLabel = new Run();
                ApplyValue(refCountLabel, Run.TextProperty, ProvideValue(context, Run.TextProperty, new TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.InstancePackageDependencyButton_RefCountTagText).ProvideValue), BindingPriority.Template);
                refCountText.Inlines.Add(refCountLabel);
                // Adding a plain string inserts it as its own inline text run between the two Run
                // elements.
                refCountText.Inlines.Add(" ");
                var refCount = new Run();
                ApplyValue(refCount, Run.TextProperty, ProvideValue(context, Run.TextProperty, CreateBinding(XamlIlHelpers.RefCount()).ProvideValue), BindingPriority.LocalValue);
                refCountText.Inlines.Add(refCount);

                // The overlay is added after the grid, so it draws on top of all row content.
                var overlay = new Border();
                content.Children.Add(overlay);
                overlay.Name = "Overlay";
                context.AvaloniaNameScope.Register("Overlay", overlay);
                ApplyValue(overlay, Border.BackgroundProperty, StaticResource(context, Border.BackgroundProperty, "OverlayHalfBackgroundBrush"), BindingPriority.Template);
                ApplyValue(overlay, Border.BorderBrushProperty, StaticResource(context, Border.BorderBrushProperty, "ControlAccentInteractiveBorderBrush"), BindingPriority.Template);
                // The overlay shares the control's border thickness and corner radius, so its
                // outline lines up exactly with the Background border beneath it.
                overlay.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty).ProvideValue());
                overlay.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty).ProvideValue());
                // The overlay starts fully transparent. Any later change to its Opacity or
                // Background is animated by the transitions below.
                overlay.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);
                overlay.SetValue(Animatable.TransitionsProperty, new Transitions
                {
                    CreateTransition(context, new BrushTransition(), Border.BackgroundProperty),
                    CreateTransition(context, new DoubleTransition(), Visual.OpacityProperty)
                }, BindingPriority.Template);

                // The indicator lives in the root panel, outside the content margin, and is pinned
                // to the left edge.
                var indicator = new Border();
                container.Children.Add(indicator);
                indicator.Name = "Indicator";
                context.AvaloniaNameScope.Register("Indicator", indicator);
                indicator.SetValue(Layoutable.WidthProperty, 3d, BindingPriority.Template);
                indicator.SetValue(Layoutable.MarginProperty, new Thickness(0, 4, 0, 4), BindingPriority.Template);
                indicator.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left, BindingPriority.Template);
                // The binding path is ViewModel.IsSelected, with each step read through
                // property-change notification.
                var indicatorVisibility = CreateBinding(XamlIlHelpers.ViewModel(), XamlIlHelpers.IsSelected());
                indicatorVisibility.Mode = BindingMode.OneWay;
                // If the path cannot be resolved, for example when ViewModel is null, the fallback
                // of false keeps the indicator hidden.
                indicatorVisibility.FallbackValue = false;
                ApplyValue(indicator, Visual.IsVisibleProperty, ProvideValue(context, Visual.IsVisibleProperty, indicatorVisibility.ProvideValue), BindingPriority.LocalValue);
                ApplyValue(indicator, Border.BackgroundProperty, StaticResource(context, Border.BackgroundProperty, "ControlAccentInteractiveBackgroundBrush"), BindingPriority.Template);
                ApplyValue(indicator, Border.BorderBrushProperty, StaticResource(context, Border.BorderBrushProperty, "ControlAccentTranslucentFullBackgroundBrush"), BindingPriority.Template);
                indicator.SetValue(Border.BorderThicknessProperty, new Thickness(1, 1, 1, 1), BindingPriority.Template);
                ApplyValue(indicator, Border.CornerRadiusProperty, StaticResource(context, Border.CornerRadiusProperty, "SmallCornerRadius"), BindingPriority.Template);
                indicator.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);
                // Shifting the 3-pixel bar 4 pixels left places it at x −4 to −1, just off the
                // root's left edge. Together with opacity 0, this is its resting state, and any
                // change to opacity or transform is animated by the transitions below.
                indicator.SetValue(Visual.RenderTransformProperty, TransformOperations.Parse("translateX(-4px)"), BindingPriority.Template);
                indicator.SetValue(Animatable.TransitionsProperty, new Transitions
                {
                    CreateTransition(context, new DoubleTransition(), Visual.OpacityProperty),
                    CreateTransition(context, new TransformOperationsTransition(), Visual.RenderTransformProperty)
                }, BindingPriority.Template);

                return container;
            }

            /// <summary>
            /// Mutates the given transition and returns the same instance. It sets a sine ease-out
            /// curve, the target property, and a duration taken from a shared resource, so every
            /// animated property in the template uses the same timing.
            /// </summary>
            private static ITransition CreateTransition(XamlIlContext.Context<ResourceDictionary> context, TransitionBase transition, AvaloniaProperty property)
            {
                transition.Easing = Easing.Parse("SineEaseOut");
                transition.Property = property;
                // The duration is resolved through the context with DurationProperty as the
                // target, so the resource value is supplied for that property.
                ApplyValue(transition, TransitionBase.DurationProperty, StaticResource(context, TransitionBase.DurationProperty, "ControlFasterAnimationDuration"), BindingPriority.LocalValue);
                return transition;
            }

            /// <summary>
            /// Chains the given properties into a single compiled path in argument order, each read
            /// through an accessor that tracks property-change notifications. Passing ViewModel
            /// then IsSelected yields the path ViewModel.IsSelected.
            /// </summary>
            private static CompiledBindingExtension CreateBinding(params IPropertyInfo[] properties)
            {
                var builder = new CompiledBindingPathBuilder();
                foreach (var property in properties)
                {
                    // The builder is reassigned because Property returns the builder to continue
                    // from.
                    builder = builder.Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor);
                }

                return new CompiledBindingExtension(builder.Build());
            }

            /// <summary>
            /// Looks up the keyed resource through the shared context with the target property set,
            /// using the same mechanism as every other extension in this builder.
            /// </summary>
            private static object StaticResource(XamlIlContext.Context<ResourceDictionary> context, AvaloniaProperty target, string key)
            {
                return ProvideValue(context, target, new StaticResourceExtension(key).ProvideValue);
            }

            /// <summary>
            /// Sets the target property on the context for the length of one extension call, so the
            /// extension knows which property it is feeding. Clearing it afterwards keeps a stale
            /// target from reaching the next call.
            /// </summary>
            private static object ProvideValue(XamlIlContext.Context<ResourceDictionary> context, AvaloniaProperty target, Func<IServiceProvider, object> provide)
            {
                context.ProvideTargetProperty = target;
                var value = provide(context);
                context.ProvideTargetProperty = null;
                return value;
            }

            /// <summary>
            /// A binding result is attached with Bind, so the priority argument is ignored in that
            /// case. Any other value is set directly at the given priority, which is Template for
            /// styling values and LocalValue for data values.
            /// </summary>
            private static void ApplyValue(AvaloniaObject target, AvaloniaProperty property, object value, BindingPriority priority)
            {
                if (value is BindingBase binding)
                {
                    target.Bind(property, binding);
                }
                else
                {
                    target.SetValue(property, value, priority);
                }
            }
        }
    }
}
