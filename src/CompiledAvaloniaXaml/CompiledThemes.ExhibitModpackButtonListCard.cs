/*
 * Builds the control tree for one modpack card: a Card holding a three-by-three grid with a square
 * cover image, a title and summary, a right-aligned column of three icon-and-text stats, a
 * divider, and a footer with an install button and a tag list. Build_3 creates each control,
 * places it in its parent, and then either sets a fixed value or binds the control to a property
 * of the item in the DataContext. Theme values come through FindStaticResource. ApplyTemplateValue
 * then decides for each value whether to bind it or set it, so a resource or translation that is
 * itself a binding stays live. The install command is read from the enclosing marketplace page's
 * data context, and the item itself is passed as the command parameter.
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
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;

namespace CompiledAvaloniaXaml
{
    public partial class CompiledThemes
    {
        private partial class XamlClosure_16
        {
            /// <summary>
            /// Returns the finished Card as an object. serviceProvider supplies the name scope and
            /// the translation context, and it is handed on to the deferred builders of the tag
            /// list's panel and item templates.
            /// </summary>
            public static unsafe object Build_3(IServiceProvider serviceProvider)
            {
                var card = new Card();
                // Paired with EndInit at the end of this method, so the card finishes
                // initialization only once its whole subtree has been built and bound.
                card.BeginInit();
                card.Name = "Background";
                (serviceProvider.GetService(typeof(INameScope)) as INameScope)?.Register("Background", card);
                // A missing resource key arrives here as UnsetValue, never null, because
                // FindStaticResource maps both cases to UnsetValue.
                ApplyTemplateValue(card, TemplatedControl.BackgroundProperty, FindStaticResource("LayerBackgroundBrush"));
                ApplyTemplateValue(card, TemplatedControl.CornerRadiusProperty, FindStaticResource("MediumCornerRadius"));

                // Each transition animates changes to one property of the card, and all three
                // share the same easing and the same duration resource.
                var backgroundTransition = new BrushTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = TemplatedControl.BackgroundProperty
                };
                // The duration is set through the untyped SetValue because the resource lookup
                // returns an object, not a TimeSpan.
                backgroundTransition.SetValue(TransitionBase.DurationProperty,
                    FindStaticResource("ControlFasterAnimationDuration"));

                var borderBrushTransition = new BrushTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = TemplatedControl.BorderBrushProperty
                };
                borderBrushTransition.SetValue(TransitionBase.DurationProperty,
                    FindStaticResource("ControlFasterAnimationDuration"));

                var opacityTransition = new DoubleTransition
                {
                    Easing = Easing.Parse("SineEaseOut"),
                    Property = Visual.OpacityProperty
                };
                opacityTransition.SetValue(TransitionBase.DurationProperty,
                    FindStaticResource("ControlFasterAnimationDuration"));

                // Setting the Transitions on the card itself is what makes later background,
                // border brush and opacity changes on the card animate instead of jumping.
                card.SetValue(Animatable.TransitionsProperty,
                    new Transitions { backgroundTransition, borderBrushTransition, opacityTransition },
                    BindingPriority.Template);

                // The columns are cover (Auto), header (Star) and stats (Auto). The header column
                // takes whatever width the cover and stats leave over.
                var grid = new Grid();
                card.Content = grid;
                grid.ColumnDefinitions = new ColumnDefinitions
                {
                    new ColumnDefinition(new GridLength(0, GridUnitType.Auto)),
                    new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                    new ColumnDefinition(new GridLength(0, GridUnitType.Auto))
                };
                grid.SetValue(Grid.ColumnSpacingProperty, 8d, BindingPriority.Template);
                // Row 0 stretches for the main content, row 1 holds the divider, and row 2 holds
                // the footer. The two Auto rows size to their content, and 12 units of spacing
                // separate each pair of rows.
                grid.RowDefinitions = new RowDefinitions
                {
                    new RowDefinition(new GridLength(1, GridUnitType.Star)),
                    new RowDefinition(new GridLength(0, GridUnitType.Auto)),
                    new RowDefinition(new GridLength(0, GridUnitType.Auto))
                };
                grid.SetValue(Grid.RowSpacingProperty, 12d, BindingPriority.Template);

                // Cover image, kept square by binding its width to its own height
                var cover = new Border();
                grid.Children.Add(cover);
                cover.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                cover.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                // Width tracks the border's own Bounds.Height. When layout gives row 0 a height of
                // 96, the cover becomes 96 wide on the next pass, which keeps it square without a
                // fixed size.
                cover.Bind(Layoutable.WidthProperty,
                    new CompiledBinding(new CompiledBindingPathBuilder()
                        .Self()
                        .Property(Visual.BoundsProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                        .Property(XamlIlHelpers.BoundsHeight(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                        .Build()));
                ApplyTemplateValue(cover, Border.CornerRadiusProperty, FindStaticResource("SmallCornerRadius"));
                // The cover draws its image through a brush used as its background, not through an
                // Image control, so the rounded corner radius clips the picture.
                var coverBrush = new ImageBrush();
                // The AsyncImageLoader attached property loads the brush's image from the item's
                // Thumbnail. The brush is not a control in the tree and has no DataContext of its
                // own, so the binding names the cover as its Source and reads the cover's
                // inherited DataContext.
                coverBrush.Bind(ImageBrushLoader.SourceProperty,
                    new CompiledBinding(new CompiledBindingPathBuilder()
                        .Property(StyledElement.DataContextProperty,
                            PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                        .Property(XamlIlHelpers.Thumbnail(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                        .Build())
                    {
                        Source = cover
                    });
                // UniformToFill crops a non-square thumbnail to fill the square instead of
                // distorting it or leaving empty bands.
                coverBrush.SetValue(TileBrush.StretchProperty, Stretch.UniformToFill, BindingPriority.Template);
                cover.SetValue(Border.BackgroundProperty, coverBrush, BindingPriority.Template);

                // Title and summary
                var headerPanel = new StackPanel();
                grid.Children.Add(headerPanel);
                headerPanel.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                headerPanel.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);

                var titleText = new TextBlock();
                headerPanel.Children.Add(titleText);
                ApplyTemplateValue(titleText, TextBlock.FontSizeProperty, FindStaticResource("LargeFontSize"));
                ApplyTemplateValue(titleText, TextBlock.FontWeightProperty, FindStaticResource("ControlStrongFontWeight"));
                titleText.Bind(TextBlock.TextProperty, DataBinding(XamlIlHelpers.ProjectName()));

                var summaryText = new TextBlock();
                headerPanel.Children.Add(summaryText);
                // MaxLines only takes effect together with Wrap below. A summary longer than two
                // wrapped lines is cut at the second line with a character ellipsis.
                summaryText.SetValue(TextBlock.MaxLinesProperty, 2, BindingPriority.Template);
                summaryText.Bind(TextBlock.TextProperty, DataBinding(XamlIlHelpers.Summary()));
                summaryText.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis,
                    BindingPriority.Template);
                summaryText.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap, BindingPriority.Template);

                // Statistics
                var statsPanel = new StackPanel();
                grid.Children.Add(statsPanel);
                statsPanel.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                statsPanel.SetValue(Grid.ColumnProperty, 2, BindingPriority.Template);
                statsPanel.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);

                // Each stat row follows the same pattern: a horizontal, right-aligned panel with a
                // 12-point icon and secondary-colored text, both vertically centered.
                var firstStatPanel = new StackPanel();
                statsPanel.Children.Add(firstStatPanel);
                firstStatPanel.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right,
                    BindingPriority.Template);
                firstStatPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal,
                    BindingPriority.Template);
                firstStatPanel.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);

                var firstStatIcon = new SymbolIcon();
                firstStatPanel.Children.Add(firstStatIcon);
                firstStatIcon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                firstStatIcon.SetValue(GenericIcon.FontSizeProperty, 12d, BindingPriority.Template);
                ApplyTemplateValue(firstStatIcon, TemplatedControl.ForegroundProperty,
                    FindStaticResource("ControlSecondaryForegroundBrush"));
                firstStatIcon.SetValue(SymbolIcon.SymbolProperty, (FluentIcons.Common.Symbol)215,
                    BindingPriority.Template);

                var firstStatText = new TextBlock();
                firstStatPanel.Children.Add(firstStatText);
                ApplyTemplateValue(firstStatText, TextBlock.ForegroundProperty,
                    FindStaticResource("ControlSecondaryForegroundBrush"));
                firstStatText.Bind(TextBlock.TextProperty, DataBinding(XamlIlHelpers.Author()));
                // The tooltip repeats the author name shown in the text.
                firstStatText.Bind(ToolTip.TipProperty, DataBinding(XamlIlHelpers.Author()));

                var secondStatPanel = new StackPanel();
                statsPanel.Children.Add(secondStatPanel);
                secondStatPanel.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right,
                    BindingPriority.Template);
                secondStatPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal,
                    BindingPriority.Template);
                secondStatPanel.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);

                var secondStatIcon = new SymbolIcon();
                secondStatPanel.Children.Add(secondStatIcon);
                secondStatIcon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                secondStatIcon.SetValue(GenericIcon.FontSizeProperty, 12d, BindingPriority.Template);
                ApplyTemplateValue(secondStatIcon, TemplatedControl.ForegroundProperty,
                    FindStaticResource("ControlSecondaryForegroundBrush"));
                secondStatIcon.SetValue(SymbolIcon.SymbolProperty, (FluentIcons.Common.Symbol)432,
                    BindingPriority.Template);

                var secondStatText = new TextBlock();
                secondStatPanel.Children.Add(secondStatText);
                ApplyTemplateValue(secondStatText, TextBlock.ForegroundProperty,
                    FindStaticResource("ControlSecondaryForegroundBrush"));
                // The visible text and the tooltip bind to two different item properties,
                // Downloads and DownloadCount.
                secondStatText.Bind(TextBlock.TextProperty, DataBinding(XamlIlHelpers.Downloads()));
                secondStatText.Bind(ToolTip.TipProperty, DataBinding(XamlIlHelpers.DownloadCount()));

                var thirdStatPanel = new StackPanel();
                statsPanel.Children.Add(thirdStatPanel);
                thirdStatPanel.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right,
                    BindingPriority.Template);
                thirdStatPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal,
                    BindingPriority.Template);
                thirdStatPanel.SetValue(StackPanel.SpacingProperty, 4d, BindingPriority.Template);

                var thirdStatIcon = new SymbolIcon();
                thirdStatPanel.Children.Add(thirdStatIcon);
                thirdStatIcon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                thirdStatIcon.SetValue(GenericIcon.FontSizeProperty, 12d, BindingPriority.Template);
                ApplyTemplateValue(thirdStatIcon, TemplatedControl.ForegroundProperty,
                    FindStaticResource("ControlSecondaryForegroundBrush"));
                thirdStatIcon.SetValue(SymbolIcon.SymbolProperty, (FluentIcons.Common.Symbol)90,
                    BindingPriority.Template);

                var thirdStatText = new TextBlock();
                thirdStatPanel.Children.Add(thirdStatText);
                thirdStatText.SetValue(TextBlock.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu),
                    BindingPriority.Template);
                ApplyTemplateValue(thirdStatText, TextBlock.ForegroundProperty,
                    FindStaticResource("ControlSecondaryForegroundBrush"));
                // As with downloads, the text shows UpdatedAt while the tooltip shows
                // UpdatedAtRaw.
                thirdStatText.Bind(TextBlock.TextProperty, DataBinding(XamlIlHelpers.UpdatedAt()));
                thirdStatText.Bind(ToolTip.TipProperty, DataBinding(XamlIlHelpers.UpdatedAtRaw()));

                // The divider sits in row 1 and spans all three columns, so it runs under the
                // cover, the header and the stats alike.
                var divider = new Divider();
                grid.Children.Add(divider);
                divider.SetValue(Grid.RowProperty, 1, BindingPriority.Template);
                divider.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                divider.SetValue(Grid.ColumnSpanProperty, 3, BindingPriority.Template);

                // Footer with install button and tags
                var footer = new DockPanel();
                grid.Children.Add(footer);
                footer.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                footer.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                footer.SetValue(Grid.ColumnSpanProperty, 3, BindingPriority.Template);

                var actionPanel = new StackPanel();
                footer.Children.Add(actionPanel);
                actionPanel.SetValue(DockPanel.DockProperty, Dock.Right, BindingPriority.Template);
                actionPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal, BindingPriority.Template);
                actionPanel.SetValue(StackPanel.SpacingProperty, 8d, BindingPriority.Template);

                var installButton = new Button();
                actionPanel.Children.Add(installButton);
                installButton.Classes.Add("Primary");
                installButton.Classes.Add("Small");
                // The path walks up to the nearest ancestor of the marketplace modpacks page type
                // (index 0), reads its DataContext, casts it to that page's model and takes
                // InstallLatestCommand. With no such ancestor, or a context of another type, the
                // command falls back to null.
                installButton.Bind(Button.CommandProperty,
                    new CompiledBinding(new CompiledBindingPathBuilder()
                        .Ancestor(typeof(global::Polymerium.Avalonia.Pages.MarketplaceModpacksPage), 0)
                        .Property(StyledElement.DataContextProperty,
                            PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                        .TypeCast<global::Polymerium.Avalonia.PageModels.MarketplaceModpacksPageModel>()
                        .Property(XamlIlHelpers.InstallLatestCommand(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                        .Build())
                    {
                        FallbackValue = null
                    });
                // An empty path binds the parameter to the button's own DataContext, so the
                // command receives this card's item.
                installButton.Bind(Button.CommandParameterProperty,
                    new CompiledBinding(new CompiledBindingPathBuilder().Build()));

                var installContent = new StackPanel();
                installButton.Content = installContent;
                installContent.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal,
                    BindingPriority.Template);
                installContent.SetValue(StackPanel.SpacingProperty, 6d, BindingPriority.Template);

                var installIcon = new SymbolIcon();
                installContent.Children.Add(installIcon);
                ApplyTemplateValue(installIcon, GenericIcon.FontSizeProperty, FindStaticResource("SmallFontSize"));
                installIcon.SetValue(SymbolIcon.SymbolProperty, (FluentIcons.Common.Symbol)432,
                    BindingPriority.Template);

                var installText = new TextBlock();
                installContent.Children.Add(installText);
                // The translation key is resolved through the same serviceProvider. If
                // ProvideValue returns a binding, ApplyTemplateValue binds it and the label
                // follows later changes; any other value is set once.
                ApplyTemplateValue(installText, TextBlock.TextProperty,
                    new TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys
                        .ExhibitModpackButton_InstallButtonText).ProvideValue(serviceProvider));

                var tagList = new ItemsControl();
                footer.Children.Add(tagList);
                // Items come from the item's Tags. An empty or null collection simply shows no
                // tags.
                tagList.Bind(ItemsControl.ItemsSourceProperty, DataBinding(XamlIlHelpers.Tags()));
                // The panel template does not build its panel now. Build_4 is stored as a function
                // pointer and invoked through the deferred factory when the ItemsControl needs its
                // panel.
                tagList.SetValue(ItemsControl.ItemsPanelProperty,
                    new ItemsPanelTemplate
                    {
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (nint)(delegate*<IServiceProvider, object>)&Build_4, serviceProvider)
                    },
                    BindingPriority.Template);
                // The template's DataType is string, so it is chosen for string tags, and Build_5
                // builds each tag's control lazily in the same way.
                tagList.SetValue(ItemsControl.ItemTemplateProperty,
                    new DataTemplate
                    {
                        DataType = typeof(string),
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (nint)(delegate*<IServiceProvider, object>)&Build_5, serviceProvider)
                    },
                    BindingPriority.Template);

                // Ends the initialization batch begun at the top, after every child and binding is
                // in place, and only then returns the card.
                card.EndInit();
                return card;
            }

            /// <summary>
            /// Builds a one-step binding with no explicit source, so it reads the named property
            /// from the target control's DataContext and updates through property-change
            /// notifications.
            /// </summary>
            private static CompiledBinding DataBinding(IPropertyInfo property) =>
                new(new CompiledBindingPathBuilder()
                    .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                    .Build());

            /// <summary>
            /// Looks the key up once, at build time, in the application's resources only. A missing
            /// application, a missing key or a null resource all return UnsetValue, so callers
            /// never set null from here.
            /// </summary>
            private static object? FindStaticResource(string key) =>
                Application.Current?.FindResource(key) ?? AvaloniaProperty.UnsetValue;

            /// <summary>
            /// Ordinary values are set at Template priority, which beats style setters but loses to
            /// local values set later on the same control.
            /// </summary>
            private static void ApplyTemplateValue(AvaloniaObject target, AvaloniaProperty property, object? value)
            {
                // A binding (for example one returned by a translation) is attached with Bind at
                // its own priority rather than stored as a value, so it keeps updating.
                if (value is BindingBase binding)
                    target.Bind(property, binding);
                else
                    target.SetValue(property, value, BindingPriority.Template);
            }
        }
    }
}
