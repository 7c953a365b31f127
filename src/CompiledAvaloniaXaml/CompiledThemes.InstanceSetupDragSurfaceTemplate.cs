/*
 * Builds the visual tree of a template for InstanceSetupDragSurface: a clipped grid whose first
 * child presents the control's own content and whose second child is a drag overlay drawn on top
 * of it. The overlay holds a canvas with a drag preview card and a right-aligned target panel
 * listing drop targets. Both show values read from the templated parent through compiled bindings.
 * Small local helpers wrap each markup-extension call so the shared context knows which property
 * is being filled, then clear it. Three parts are registered in the name scope so code can find
 * them by name. The items panel and item template are built later by Build_3 and Build_4, which
 * are handed the same context.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Data.Core.Plugins;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace CompiledAvaloniaXaml
{
    // /Views/Controls/InstanceSetupDragSurface.axaml
    public partial class CompiledThemes
    {
        private partial class XamlClosure_28
        {
            // /Views/Controls/InstanceSetupDragSurface.axaml(2,7)
            public static unsafe object Build_2(IServiceProvider serviceProvider)
            {
                // One context serves every markup extension in this build and both deferred
                // builds, so its name scope and target property are shared state.
                var context = CreateContext(serviceProvider);
                var nameScope = context.AvaloniaNameScope;

                // Static resource lookup by key. The target property is set first so the extension
                // knows what type of value is wanted. It is reset to null afterwards so a later
                // call never sees a stale target.
                object FindResource(string key, AvaloniaProperty property)
                {
                    context.ProvideTargetProperty = property;
                    var value = new StaticResourceExtension(key).ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    return value;
                }

                // Same set-then-clear pattern as FindResource, for compiled bindings. It returns
                // the binding object, not a value; the caller attaches it with Bind.
                BindingBase ProvideBinding(CompiledBindingExtension extension, AvaloniaProperty property)
                {
                    context.ProvideTargetProperty = property;
                    var binding = extension.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    return binding;
                }

                // A resource or translation may yield either a plain value or a binding. A binding
                // must be attached with Bind; setting it as a value would store the binding object
                // itself. Plain values go in at Template priority like the other fixed settings
                // here.
                void SetTemplateValue(AvaloniaObject target, AvaloniaProperty property, object value)
                {
                    if (value is BindingBase binding)
                        target.Bind(property, binding);
                    else
                        target.SetValue(property, value, BindingPriority.Template);
                }

                // Same set-then-clear pattern for translated text. The result may be a binding or
                // a string, so callers pass it through SetTemplateValue.
                object Translate(TranslateExtension extension, AvaloniaProperty property)
                {
                    context.ProvideTargetProperty = property;
                    var value = extension.ProvideValue(context);
                    context.ProvideTargetProperty = null;
                    return value;
                }

                // Builds a binding path that starts at the templated parent and reads one property
                // through the given accessor factory. Avalonia properties use the Avalonia
                // accessor; the items source below uses the INPC accessor.
                static CompiledBindingExtension FromTemplatedParent(
                    IPropertyInfo property,
                    Func<WeakReference<object>, IPropertyInfo, IPropertyAccessor> accessorFactory) =>
                    new CompiledBindingExtension(new CompiledBindingPathBuilder()
                        .TemplatedParent()
                        .Property(property, accessorFactory)
                        .Build());

                var root = new Grid();
                // Recorded before any child is added, so extensions that read the context during
                // the rest of the build see this grid as the tree being built.
                context.IntermediateRoot = root;
                // Keeps the canvas-placed preview from drawing outside the surface when it is
                // moved near or past an edge.
                root.SetValue(Visual.ClipToBoundsProperty, true, BindingPriority.Template);

                // Hosted content
                var presenter = new ContentPresenter();
                // Added first, so the overlay added after it is drawn above it in the same grid
                // cell.
                root.Children.Add(presenter);
                presenter.Bind(ContentPresenter.HorizontalContentAlignmentProperty,
                    new TemplateBinding(ContentControl.HorizontalContentAlignmentProperty).ProvideValue());
                presenter.Bind(ContentPresenter.VerticalContentAlignmentProperty,
                    new TemplateBinding(ContentControl.VerticalContentAlignmentProperty).ProvideValue());
                presenter.Bind(ContentPresenter.ContentProperty,
                    new TemplateBinding(ContentControl.ContentProperty).ProvideValue());
                presenter.Bind(ContentPresenter.ContentTemplateProperty,
                    new TemplateBinding(ContentControl.ContentTemplateProperty).ProvideValue());

                // Drag overlay
                var overlayRoot = new Grid();
                // Both children fill the single cell; the overlay covers the whole content area.
                root.Children.Add(overlayRoot);
                // The overlay ignores hit testing, so pointer input falls through to the hosted
                // content beneath. Drag gestures therefore keep reaching the content while the
                // overlay is shown.
                overlayRoot.SetValue(InputElement.IsHitTestVisibleProperty, false, BindingPriority.Template);
                var modeVisibility = FromTemplatedParent(InstanceSetupDragSurface.ModeProperty,
                    PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor);
                modeVisibility.Converter = ObjectConverters.NotMatch;
                modeVisibility.ConverterParameter = "None";
                // The converter compares Mode with the parameter "None", so the whole overlay,
                // preview and panel alike, is hidden when Mode is None.
                overlayRoot.Bind(Visual.IsVisibleProperty, ProvideBinding(modeVisibility, Visual.IsVisibleProperty));

                // A canvas places children by coordinates. No Canvas.Left or Canvas.Top is set
                // here, so the preview sits at the origin until something positions it.
                var canvas = new Canvas();
                overlayRoot.Children.Add(canvas);

                var dragPreview = new Border();
                canvas.Children.Add(dragPreview);
                dragPreview.Name = "PART_DragPreview";
                // Registered by name so the preview border can be looked up and moved at run time.
                nameScope.Register("PART_DragPreview", dragPreview);
                // Fixed width sets the space left for the label. Worked: 240 minus 1+1 border and
                // 10+10 padding leaves 218 for the inner grid.
                dragPreview.SetValue(Layoutable.WidthProperty, 240d, BindingPriority.Template);
                dragPreview.SetValue(Decorator.PaddingProperty, new Thickness(10, 8), BindingPriority.Template);
                SetTemplateValue(dragPreview, Border.BackgroundProperty,
                    FindResource("OverlaySolidBackgroundBrush", Border.BackgroundProperty));
                SetTemplateValue(dragPreview, Border.BorderBrushProperty,
                    FindResource("ControlAccentInteractiveBorderBrush", Border.BorderBrushProperty));
                dragPreview.SetValue(Border.BorderThicknessProperty, new Thickness(1), BindingPriority.Template);
                SetTemplateValue(dragPreview, Border.CornerRadiusProperty,
                    FindResource("SmallCornerRadius", Border.CornerRadiusProperty));

                var previewGrid = new Grid();
                dragPreview.Child = previewGrid;
                // Icon column sizes to the icon; the label gets the rest. Worked: 218 minus the
                // icon width minus the 8 column spacing is the label's width.
                previewGrid.ColumnDefinitions = new ColumnDefinitions("Auto,*");
                previewGrid.SetValue(Grid.ColumnSpacingProperty, 8d, BindingPriority.Template);

                var previewIcon = new SymbolIcon();
                previewGrid.Children.Add(previewIcon);
                previewIcon.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                previewIcon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                SetTemplateValue(previewIcon, GenericIcon.FontSizeProperty,
                    FindResource("LargeFontSize", GenericIcon.FontSizeProperty));
                SetTemplateValue(previewIcon, TemplatedControl.ForegroundProperty,
                    FindResource("ControlAccentForegroundBrush", TemplatedControl.ForegroundProperty));
                // The preview icon follows the parent's DragIcon and updates when it changes.
                previewIcon.Bind(SymbolIcon.SymbolProperty,
                    ProvideBinding(
                        FromTemplatedParent(InstanceSetupDragSurface.DragIconProperty,
                            PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor),
                        SymbolIcon.SymbolProperty));

                var previewLabel = new TextBlock();
                previewGrid.Children.Add(previewLabel);
                previewLabel.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                previewLabel.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                SetTemplateValue(previewLabel, TextBlock.FontWeightProperty,
                    FindResource("ControlStrongFontWeight", TextBlock.FontWeightProperty));
                previewLabel.Bind(TextBlock.TextProperty,
                    ProvideBinding(
                        FromTemplatedParent(InstanceSetupDragSurface.DragLabelProperty,
                            PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor),
                        TextBlock.TextProperty));
                // A long DragLabel is cut with an ellipsis instead of widening the fixed-width
                // card.
                previewLabel.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis,
                    BindingPriority.Template);

                // Target panel
                var targetPanel = new Border();
                // Second overlay child, placed in the same cell as the canvas but aligned right
                // and centred vertically, 16 in from the edges.
                overlayRoot.Children.Add(targetPanel);
                targetPanel.SetValue(Layoutable.WidthProperty, 300d, BindingPriority.Template);
                // MaxHeight caps the panel so the star row below gets a bounded height. Worked:
                // 480 minus 2 border and 24 padding leaves 454 for the rows.
                targetPanel.SetValue(Layoutable.MaxHeightProperty, 480d, BindingPriority.Template);
                targetPanel.SetValue(Layoutable.MarginProperty, new Thickness(16), BindingPriority.Template);
                targetPanel.SetValue(Decorator.PaddingProperty, new Thickness(12), BindingPriority.Template);
                targetPanel.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Right,
                    BindingPriority.Template);
                targetPanel.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                SetTemplateValue(targetPanel, Border.BackgroundProperty,
                    FindResource("OverlaySolidBackgroundBrush", Border.BackgroundProperty));
                SetTemplateValue(targetPanel, Border.BorderBrushProperty,
                    FindResource("ControlBorderBrush", Border.BorderBrushProperty));
                targetPanel.SetValue(Border.BorderThicknessProperty, new Thickness(1), BindingPriority.Template);
                SetTemplateValue(targetPanel, Border.CornerRadiusProperty,
                    FindResource("MediumCornerRadius", Border.CornerRadiusProperty));

                var panelGrid = new Grid();
                targetPanel.Child = panelGrid;
                // Header and divider take their natural height; the scroll viewer gets what is
                // left. Worked: 454 minus header, divider and two 10 spacings.
                panelGrid.RowDefinitions = new RowDefinitions("Auto,Auto,*");
                panelGrid.SetValue(Grid.RowSpacingProperty, 10d, BindingPriority.Template);

                var headerGrid = new Grid();
                panelGrid.Children.Add(headerGrid);
                headerGrid.SetValue(Grid.RowProperty, 0, BindingPriority.Template);
                headerGrid.ColumnDefinitions = new ColumnDefinitions("Auto,*");
                headerGrid.SetValue(Grid.ColumnSpacingProperty, 8d, BindingPriority.Template);

                var headerIcon = new SymbolIcon();
                headerGrid.Children.Add(headerIcon);
                headerIcon.SetValue(Grid.ColumnProperty, 0, BindingPriority.Template);
                headerIcon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center,
                    BindingPriority.Template);
                SetTemplateValue(headerIcon, GenericIcon.FontSizeProperty,
                    FindResource("LargeFontSize", GenericIcon.FontSizeProperty));
                SetTemplateValue(headerIcon, TemplatedControl.ForegroundProperty,
                    FindResource("ControlAccentForegroundBrush", TemplatedControl.ForegroundProperty));
                // Unlike the preview icon, the header icon is a fixed symbol and does not follow
                // DragIcon.
                headerIcon.SetValue(SymbolIcon.SymbolProperty, Symbol.CursorHover, BindingPriority.Template);

                var titleSwitch = new SwitchContainer();
                headerGrid.Children.Add(titleSwitch);
                titleSwitch.SetValue(Grid.ColumnProperty, 1, BindingPriority.Template);
                // The switch shows the case whose value matches the bound Mode. The cases give
                // their values as the strings "Group" and "Package", and TargetType names the
                // DragMode enum. No case is added for None, since the overlay is hidden then.
                titleSwitch.TargetType = typeof(InstanceSetupDragSurface.DragMode);
                titleSwitch.Bind(SwitchContainer.ValueProperty,
                    ProvideBinding(
                        FromTemplatedParent(InstanceSetupDragSurface.ModeProperty,
                            PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor),
                        SwitchContainer.ValueProperty));

                var groupCase = new SwitchCase();
                groupCase.Value = "Group";
                var groupTitle = new TextBlock();
                groupCase.Content = groupTitle;
                SetTemplateValue(groupTitle, TextBlock.FontSizeProperty,
                    FindResource("LargeFontSize", TextBlock.FontSizeProperty));
                SetTemplateValue(groupTitle, TextBlock.FontWeightProperty,
                    FindResource("ControlStrongFontWeight", TextBlock.FontWeightProperty));
                // Title text comes from the language key for group mode. The header reads Group
                // title text while Mode is Group.
                SetTemplateValue(groupTitle, TextBlock.TextProperty,
                    Translate(
                        new TranslateExtension(Polymerium.Avalonia.LanguageManager.Keys
                            .InstanceSetupDragSurface_GroupTitleText),
                        TextBlock.TextProperty));
                titleSwitch.Cases.Add(groupCase);

                var packageCase = new SwitchCase();
                packageCase.Value = "Package";
                var packageTitle = new TextBlock();
                packageCase.Content = packageTitle;
                SetTemplateValue(packageTitle, TextBlock.FontSizeProperty,
                    FindResource("LargeFontSize", TextBlock.FontSizeProperty));
                SetTemplateValue(packageTitle, TextBlock.FontWeightProperty,
                    FindResource("ControlStrongFontWeight", TextBlock.FontWeightProperty));
                // Same styling as the group title, with the package-mode key. The header reads
                // Package title text while Mode is Package.
                SetTemplateValue(packageTitle, TextBlock.TextProperty,
                    Translate(
                        new TranslateExtension(Polymerium.Avalonia.LanguageManager.Keys
                            .InstanceSetupDragSurface_PackageTitleText),
                        TextBlock.TextProperty));
                titleSwitch.Cases.Add(packageCase);

                var divider = new Divider();
                panelGrid.Children.Add(divider);
                divider.SetValue(Grid.RowProperty, 1, BindingPriority.Template);

                var targetScrollViewer = new ScrollViewer();
                panelGrid.Children.Add(targetScrollViewer);
                targetScrollViewer.Name = "PART_TargetScrollViewer";
                // Registered by name so the scroll viewer can be found and, for example, scrolled
                // from code.
                nameScope.Register("PART_TargetScrollViewer", targetScrollViewer);
                targetScrollViewer.SetValue(Grid.RowProperty, 2, BindingPriority.Template);
                // Disabled horizontal scrolling holds the content to the viewport width. Vertical
                // scrolling appears only when the target list is taller than the space the
                // MaxHeight leaves.
                targetScrollViewer.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty,
                    ScrollBarVisibility.Disabled, BindingPriority.Template);
                targetScrollViewer.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty,
                    ScrollBarVisibility.Auto, BindingPriority.Template);

                var targetItems = new ItemsControl();
                targetScrollViewer.Content = targetItems;
                targetItems.Name = "PART_TargetItems";
                nameScope.Register("PART_TargetItems", targetItems);
                // ItemsSource is read from a CLR property on the parent through the INPC accessor.
                // It updates when the parent raises property change for it.
                targetItems.Bind(ItemsControl.ItemsSourceProperty,
                    ProvideBinding(
                        FromTemplatedParent(XamlIlHelpers.TargetItems(),
                            PropertyInfoAccessorFactory.CreateInpcPropertyAccessor),
                        ItemsControl.ItemsSourceProperty));
                // The panel is not built now. Build_3 is called through a function pointer each
                // time a panel is needed, with the shared context passed along.
                targetItems.SetValue(ItemsControl.ItemsPanelProperty,
                    new ItemsPanelTemplate
                    {
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (IntPtr)(delegate*<IServiceProvider, object>)&Build_3, context)
                    },
                    BindingPriority.Template);
                // The template applies to TargetItem data. Build_4 builds each item's view on
                // demand from the same context.
                targetItems.SetValue(ItemsControl.ItemTemplateProperty,
                    new DataTemplate
                    {
                        DataType = typeof(InstanceSetupDragSurface.TargetItem),
                        Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                            (IntPtr)(delegate*<IServiceProvider, object>)&Build_4, context)
                    },
                    BindingPriority.Template);

                // The grid is the template root; the presenter and overlay under it are its only
                // two children.
                return root;
            }
        }
    }
}
