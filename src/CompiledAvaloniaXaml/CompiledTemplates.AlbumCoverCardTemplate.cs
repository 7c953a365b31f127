/*
 * Builds, in code, the visual tree of a templated card and returns its root border. A panel inside
 * the border layers two children: a padded stack with a gradient-backed image and a details area
 * (name, localized type text and a verification icon), and an unpadded outline border that starts
 * fully transparent and animates its opacity and render transform. The background and the outline
 * are registered in the name scope as "Background" and "Border" when one is available. Small
 * helpers build compiled bindings and apply application resources for the current theme variant,
 * and skip any resource that is not found.
 */
using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Polymerium.Avalonia.Converters;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledTemplates
    {
        private partial class BorderTemplateClosure
        {
            /// <summary>
            /// Creates a new set of controls on every call, so each templated control gets its own
            /// tree. Most fixed values use Template priority, which sits below local values and
            /// style trigger setters.
            /// </summary>
            public static object BuildBorderTemplate(IServiceProvider parent)
            {
                // If parent is null or has no name scope, the names are still assigned but never
                // registered, so name lookups through the scope will not find these parts.
                var nameScope = parent?.GetService(typeof(INameScope)) as INameScope;

                var background = new Border();
                background.Name = "Background";
                nameScope?.Register("Background", background);
                background.Bind(Layoutable.HorizontalAlignmentProperty, new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty));
                background.Bind(Layoutable.VerticalAlignmentProperty, new TemplateBinding(ContentControl.VerticalContentAlignmentProperty));
                background.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
                background.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
                background.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
                background.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));

                // A Panel gives all its children the same area, so the outline added last is drawn
                // over the content instead of being stacked below it.
                var panel = new Panel();
                background.Child = panel;

                var content = new StackPanel();
                panel.Children.Add(content);
                // Padding becomes the margin of the content stack only, so the outline still
                // covers the whole border edge.
                content.Bind(Layoutable.MarginProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
                content.SetValue(StackPanel.SpacingProperty, 12d, BindingPriority.Template);

                var cover = new Border();
                content.Children.Add(cover);
                SetResource(cover, Border.CornerRadiusProperty, "MediumCornerRadius");

                var gradient = new LinearGradientBrush();
                // Relative units make the gradient scale with the cover: it runs from the
                // top-right corner (1,0) to the bottom-left corner (0,1).
                gradient.SetValue(LinearGradientBrush.StartPointProperty, new RelativePoint(1d, 0d, RelativeUnit.Relative), BindingPriority.Template);
                gradient.SetValue(LinearGradientBrush.EndPointProperty, new RelativePoint(0d, 1d, RelativeUnit.Relative), BindingPriority.Template);

                var startStop = new GradientStop();
                startStop.SetValue(GradientStop.OffsetProperty, 0d, BindingPriority.Template);
                var startColor = CreateBinding(cover, XamlIlHelpers.StartColor());
                // Anchors the binding to the cover border so it can resolve its data context, as a
                // brush and its stops are not in the visual tree; the stop belongs to the cover's
                // brush, so holding the cover keeps nothing alive longer than the cover itself.
                startStop.Bind(GradientStop.ColorProperty, startColor);
                gradient.GradientStops.Add(startStop);

                var endStop = new GradientStop();
                endStop.SetValue(GradientStop.OffsetProperty, 1d, BindingPriority.Template);
                // Uses the same anchor as the start stop, so both colours come from one data
                // context.
                var endColor = CreateBinding(cover, XamlIlHelpers.EndColor());
                endStop.Bind(GradientStop.ColorProperty, endColor);
                gradient.GradientStops.Add(endStop);

                cover.SetValue(Border.BackgroundProperty, gradient, BindingPriority.Template);

                var image = new Image();
                cover.Child = image;
                // The image is fixed at 148 by 148. The cover stretches to the width of the
                // vertical stack, so the image sits centred at its bottom and the gradient shows
                // on either side.
                image.SetValue(Layoutable.WidthProperty, 148d, BindingPriority.Template);
                image.SetValue(Layoutable.HeightProperty, 148d, BindingPriority.Template);
                image.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
                image.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Bottom, BindingPriority.Template);
                // The source is set through the asynchronous loader's attached property rather
                // than Image.Source, so the image appears once loading finishes.
                image.Bind(ImageLoader.SourceProperty, CreateBinding(XamlIlHelpers.Image()));

                var details = new StackPanel();
                content.Children.Add(details);
                details.SetValue(StackPanel.SpacingProperty, 6d, BindingPriority.Template);

                var nameText = new TextBlock();
                details.Children.Add(nameText);
                SetResource(nameText, TextBlock.FontSizeProperty, "LargeFontSize");
                SetResource(nameText, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
                var nameBinding = CreateBinding(XamlIlHelpers.Name());
                // The placeholder text "Name" is shown whenever the binding cannot produce a
                // value.
                nameBinding.FallbackValue = "Name";
                nameText.Bind(TextBlock.TextProperty, nameBinding);

                var typeRow = new Grid();
                details.Children.Add(typeRow);
                // The star column gives the type text all remaining width, and the auto column is
                // only as wide as the icon.
                typeRow.ColumnDefinitions = new ColumnDefinitions
                {
                    new ColumnDefinition(new GridLength(1d, GridUnitType.Star)),
                    new ColumnDefinition(GridLength.Auto)
                };

                var typeText = new TextBlock();
                typeRow.Children.Add(typeText);
                typeText.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                SetResource(typeText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
                // ProvideValue is resolved here with the same service provider. Its result may be
                // a binding or a plain value, and each case is applied below, so the text is set
                // either way.
                var typeKey = new LocalizedKeyExtension(CreateBinding(XamlIlHelpers.TypeKey()));
                typeKey.FallbackValue = "Type";
                var typeValue = typeKey.ProvideValue(parent);
                if (typeValue is BindingBase typeBinding)
                    typeText.Bind(TextBlock.TextProperty, typeBinding);
                else
                    typeText.SetValue(TextBlock.TextProperty, typeValue, BindingPriority.Template);

                var icon = new SymbolIcon();
                typeRow.Children.Add(icon);
                icon.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                var iconVisible = CreateBinding(XamlIlHelpers.IsVerified());
                // OneWay keeps visibility driven only by the data, so it is never written back.
                iconVisible.Mode = BindingMode.OneWay;
                iconVisible.FallbackValue = "False";
                icon.Bind(Visual.IsVisibleProperty, iconVisible);
                SetResource(icon, SymbolIcon.FontSizeProperty, "MediumFontSize");
                icon.SetValue(SymbolIcon.IconVariantProperty, IconVariant.Color, BindingPriority.Template);
                icon.SetValue(SymbolIcon.SymbolProperty, (Symbol)82, BindingPriority.Template);

                var overlay = new Border();
                panel.Children.Add(overlay);
                overlay.Name = "Border";
                // The outline is registered under "Border", which is separate from "Background",
                // so both parts can be found by name.
                nameScope?.Register("Border", overlay);
                SetResource(overlay, Border.BorderBrushProperty, "ControlAccentInteractiveBorderBrush");
                overlay.SetValue(Border.BorderThicknessProperty, new Thickness(2d), BindingPriority.Template);
                // Following the control's corner radius keeps the outline's corners matched to the
                // background border.
                overlay.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
                // The outline starts invisible. Later changes to its Opacity or RenderTransform,
                // at a priority above Template, are animated by the transitions added below.
                overlay.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);

                // Both transitions use a sine ease-out and take their duration from the same
                // resource, so they stay in step.
                var renderTransition = new TransformOperationsTransition();
                renderTransition.Easing = new SineEaseOut();
                renderTransition.Property = Visual.RenderTransformProperty;
                SetDuration(renderTransition);

                var opacityTransition = new DoubleTransition();
                opacityTransition.Easing = new SineEaseOut();
                opacityTransition.Property = Visual.OpacityProperty;
                SetDuration(opacityTransition);

                overlay.SetValue(Animatable.TransitionsProperty, new Transitions { renderTransition, opacityTransition }, BindingPriority.Template);

                return background;
            }

            /// <summary>
            /// A binding for an element outside the visual tree (a gradient stop): the path starts
            /// at the DataContext of <paramref name="anchor" />.
            /// </summary>
            private static CompiledBinding CreateBinding(StyledElement anchor, IPropertyInfo property) =>
                new(new CompiledBindingPathBuilder()
                    .Property(StyledElement.DataContextProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                    .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                    .Build())
                {
                    Source = anchor
                };

            /// <summary>
            /// The path has a single step, read through the property-change accessor. It resolves
            /// against the DataContext of the element the binding is applied to, unlike the
            /// anchored overload.
            /// </summary>
            private static CompiledBindingExtension CreateBinding(IPropertyInfo property) =>
                new CompiledBindingExtension(new CompiledBindingPathBuilder()
                    .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                    .Build());

            /// <summary>
            /// Returns null when there is no running application or the key is missing. The lookup
            /// uses the application's actual theme variant at build time, so a later theme switch
            /// does not update values already set.
            /// </summary>
            private static object FindResource(string key) =>
                Application.Current is { } app && app.TryFindResource(key, app.ActualThemeVariant, out var value)
                    ? value
                    : null;

            /// <summary>
            /// A resource that is missing, or whose value is null, leaves the property untouched,
            /// so the control's default or styled value stays in effect.
            /// </summary>
            private static void SetResource(AvaloniaObject target, AvaloniaProperty property, string key)
            {
                var value = FindResource(key);
                if (value != null)
                    target.SetValue(property, value, BindingPriority.Template);
            }

            /// <summary>
            /// Only a TimeSpan resource is used. Any other value, or a missing key, leaves the
            /// transition's Duration at its default.
            /// </summary>
            private static void SetDuration(TransitionBase transition)
            {
                if (FindResource("ControlInstantAnimationDuration") is TimeSpan duration)
                    transition.Duration = duration;
            }
        }
    }
}
