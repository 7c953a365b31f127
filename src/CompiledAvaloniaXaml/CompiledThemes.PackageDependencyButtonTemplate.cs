/*
 * Builds the visual tree for a package-dependency button template: a root panel holding an inset
 * content panel (background border, a three-column grid with icon, title and trailing tags, then a
 * hover-style overlay) and a thin left-edge indicator. Named parts are registered in the name
 * scope when the service provider supplies one, so other code can look them up by name. Template
 * bindings copy background, border, corner and padding values from the templated control, while
 * ordinary bindings read Title, IsDependent, IconSource and view-model state from the data
 * context. Three private helpers resolve static resources, apply a value either as a binding or at
 * template priority, and create eased transitions that share one duration resource.
 */
namespace CompiledAvaloniaXaml {
    using global::System;
    using global::Avalonia;
    using global::Avalonia.Animation;
    using global::Avalonia.Animation.Easings;
    using global::Avalonia.Controls;
    using global::Avalonia.Controls.Primitives;
    using global::Avalonia.Data;
    using global::Avalonia.Layout;
    using global::Avalonia.Markup.Xaml.MarkupExtensions;
    using global::Avalonia.Media;
    using global::Avalonia.Media.Transformation;
    
    
    public partial class CompiledThemes {
        private partial class XamlClosure_15 {
            
            /// <summary>
            /// Returns the root panel typed as object. When no INameScope is available the
            /// null-conditional calls skip registration, and the tree is still built. Children of a
            /// Panel draw in insertion order, so adding the overlay after the grid places it on top
            /// of the icon and title, and adding the indicator after the content panel places it
            /// above everything.
            /// </summary>
            public static object Build_2(IServiceProvider serviceProvider) {
                INameScope nameScope = serviceProvider.GetService(typeof(INameScope)) as INameScope;

                Panel container = new Panel { Name = "Container" };
                nameScope?.Register("Container", container);

                Panel content = new Panel();
                container.Children.Add(content);
                // The 4 px left and right inset leaves room at the container's edge for the 3 px
                // wide indicator, which is added to the container rather than to this panel and so
                // is not inset.
                content.SetValue(Layoutable.MarginProperty, new Thickness(4, 2, 4, 2), BindingPriority.Template);

                Border background = new Border { Name = "Background" };
                content.Children.Add(background);
                nameScope?.Register("Background", background);
                background.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
                background.Bind(Border.BorderBrushProperty, new TemplateBinding(TemplatedControl.BorderBrushProperty));
                background.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
                background.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
                // Changes to the background or border brush, from template bindings or styles,
                // fade instead of switching at once.
                background.SetValue(Animatable.TransitionsProperty, new Transitions {
                    CreateTransition<BrushTransition>(Border.BackgroundProperty, serviceProvider),
                    CreateTransition<BrushTransition>(Border.BorderBrushProperty, serviceProvider)
                }, BindingPriority.Template);

                Grid layout = new Grid();
                content.Children.Add(layout);
                // Using the control's Padding as the grid's margin keeps the padding inside the
                // background border, because the border fills the content panel while the grid is
                // inset.
                layout.Bind(Layoutable.MarginProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
                // Auto, Star, Auto lets the icon and the trailing tags take their natural width
                // and gives the title whatever remains; with 12 px column spacing, two gaps use 24
                // px in total.
                layout.ColumnDefinitions = new ColumnDefinitions {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(1, GridUnitType.Star),
                    new ColumnDefinition(GridLength.Auto)
                };
                layout.SetValue(Grid.ColumnSpacingProperty, 12d, BindingPriority.Template);

                Border icon = new Border();
                layout.Children.Add(icon);
                icon.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                icon.SetValue(Layoutable.WidthProperty, 24d, BindingPriority.Template);
                icon.SetValue(Layoutable.HeightProperty, 24d, BindingPriority.Template);
                // The resource lookup can return either a plain value or a binding, so the helper
                // decides how to apply it.
                SetTemplateValue(icon, Border.CornerRadiusProperty, ProvideResource(serviceProvider, "SmallCornerRadius"));
                ImageBrush iconBrush = new ImageBrush();
                // The brush has no DataContext of its own, so the icon border is the binding's source.
                iconBrush.Bind(global::AsyncImageLoader.ImageBrushLoader.SourceProperty, new Binding("DataContext.IconSource") { Source = icon });
                icon.SetValue(Border.BackgroundProperty, iconBrush, BindingPriority.Template);

                TextBlock title = new TextBlock();
                layout.Children.Add(title);
                title.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                title.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                // Text trimming below only takes effect because the star column limits the title's
                // width; a long title ends in an ellipsis instead of pushing the trailing panel
                // out.
                SetTemplateValue(title, TextBlock.FontSizeProperty, ProvideResource(serviceProvider, "LargeFontSize"));
                title.Bind(TextBlock.TextProperty, new Binding("Title"));
                title.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis, BindingPriority.Template);

                StackPanel trailing = new StackPanel();
                layout.Children.Add(trailing);
                trailing.SetValue(Grid.ColumnProperty, 2, BindingPriority.Template);
                trailing.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                trailing.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
                trailing.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);

                global::Huskui.Avalonia.Controls.Tag requiredTag = new global::Huskui.Avalonia.Controls.Tag();
                trailing.Children.Add(requiredTag);
                requiredTag.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
                // The tag shows only while the data context's IsDependent is true.
                requiredTag.Bind(Visual.IsVisibleProperty, new Binding("IsDependent"));
                // The translate extension is resolved against the same service provider, and its
                // result goes through SetTemplateValue, so a binding result is bound rather than
                // stored as content.
                SetTemplateValue(requiredTag, ContentControl.ContentProperty, new global::Irihi.Lingua.Extensions.TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.ExhibitDependencyButton_RequiredTagText).ProvideValue(serviceProvider));

                global::Polymerium.Avalonia.Components.ExhibitStatePresenter statePresenter = new global::Polymerium.Avalonia.Components.ExhibitStatePresenter();
                trailing.Children.Add(statePresenter);
                // The state presenter is shown only while the templated control's IsChecked value
                // is true, and its State comes from the view model.
                statePresenter.Bind(Visual.IsVisibleProperty, new TemplateBinding(global::Polymerium.Avalonia.Controls.PackageDependencyButton.IsCheckedProperty));
                statePresenter.Bind(global::Polymerium.Avalonia.Components.ExhibitStatePresenter.StateProperty, new Binding("ViewModel.State"));

                Border overlay = new Border { Name = "Overlay" };
                content.Children.Add(overlay);
                nameScope?.Register("Overlay", overlay);
                SetTemplateValue(overlay, Border.BackgroundProperty, ProvideResource(serviceProvider, "OverlayHalfBackgroundBrush"));
                SetTemplateValue(overlay, Border.BorderBrushProperty, ProvideResource(serviceProvider, "ControlAccentInteractiveBorderBrush"));
                overlay.Bind(Border.BorderThicknessProperty, new TemplateBinding(TemplatedControl.BorderThicknessProperty));
                overlay.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
                // Opacity 0 hides the overlay while keeping it in layout; a later opacity change
                // fades over the shared transition duration.
                overlay.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);
                overlay.SetValue(Animatable.TransitionsProperty, new Transitions {
                    CreateTransition<BrushTransition>(Border.BackgroundProperty, serviceProvider),
                    CreateTransition<DoubleTransition>(Visual.OpacityProperty, serviceProvider)
                }, BindingPriority.Template);

                // The indicator has no Grid placement; left alignment in the container puts it at
                // the left edge, with 4 px top and bottom margins.
                Border indicator = new Border { Name = "Indicator" };
                container.Children.Add(indicator);
                nameScope?.Register("Indicator", indicator);
                indicator.SetValue(Layoutable.WidthProperty, 3d, BindingPriority.Template);
                indicator.SetValue(Layoutable.MarginProperty, new Thickness(0, 4, 0, 4), BindingPriority.Template);
                indicator.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left, BindingPriority.Template);
                // Visibility follows IsItemSelected as the selection changes. FallbackValue false
                // keeps the indicator hidden when the path cannot be resolved, for example while
                // the data context is null.
                indicator.Bind(Visual.IsVisibleProperty, new Binding("ViewModel.IsItemSelected.Value") {
                    FallbackValue = false
                });
                SetTemplateValue(indicator, Border.BackgroundProperty, ProvideResource(serviceProvider, "ControlAccentInteractiveBackgroundBrush"));
                SetTemplateValue(indicator, Border.BorderBrushProperty, ProvideResource(serviceProvider, "ControlAccentTranslucentFullBackgroundBrush"));
                indicator.SetValue(Border.BorderThicknessProperty, new Thickness(1, 1, 1, 1), BindingPriority.Template);
                SetTemplateValue(indicator, Border.CornerRadiusProperty, ProvideResource(serviceProvider, "SmallCornerRadius"));
                // Starting at opacity 0 and shifted 4 px left, the indicator both fades and slides
                // right to its resting place when a style clears these values, because both
                // properties have transitions below.
                indicator.SetValue(Visual.OpacityProperty, 0d, BindingPriority.Template);
                indicator.SetValue(Visual.RenderTransformProperty, TransformOperations.Parse("translateX(-4px)"), BindingPriority.Template);
                indicator.SetValue(Animatable.TransitionsProperty, new Transitions {
                    CreateTransition<DoubleTransition>(Visual.OpacityProperty, serviceProvider),
                    CreateTransition<TransformOperationsTransition>(Visual.RenderTransformProperty, serviceProvider)
                }, BindingPriority.Template);

                return container;
            }

            /// <summary>
            /// Looks the key up once through the given service provider and returns whatever the
            /// resource holds, without casting.
            /// </summary>
            private static object ProvideResource(IServiceProvider serviceProvider, string key) {
                return new StaticResourceExtension(key).ProvideValue(serviceProvider);
            }

            /// <summary>
            /// A BindingBase result must be attached with Bind; storing it with SetValue would
            /// assign the binding object itself as the property value. Any other value is set at
            /// Template priority, like the literal values in Build_2.
            /// </summary>
            private static void SetTemplateValue(AvaloniaObject target, AvaloniaProperty property, object value) {
                if (value is BindingBase binding)
                    target.Bind(property, binding);
                else
                    target.SetValue(property, value, BindingPriority.Template);
            }

            /// <summary>
            /// Every transition uses a sine ease-out, quick at the start and slow at the end. The
            /// duration resource is looked up again on each call, and the unboxing cast throws
            /// InvalidCastException if that resource is not a TimeSpan.
            /// </summary>
            private static T CreateTransition<T>(AvaloniaProperty property, IServiceProvider serviceProvider) where T : TransitionBase, new() {
                return new T {
                    Easing = new SineEaseOut(),
                    Property = property,
                    Duration = (TimeSpan)ProvideResource(serviceProvider, "ControlFasterAnimationDuration")
                };
            }
        }
    }
}
