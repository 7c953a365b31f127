/*
 * Builds the files page's item visuals in code rather than markup. It provides an icon tile, a
 * horizontal wrapping items panel and an information card. Each getter returns a new template, and
 * the template's callback builds fresh controls for every item. Styling values are looked up once
 * by key through FindTemplateResource, so later resource changes do not reach controls already
 * built.
 */
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    /// <summary>
    /// Tile showing an item's icon above its reservation caption.
    /// </summary>
    public IDataTemplate IconItemTemplate =>
        new FuncDataTemplate<object>((_, _) =>
        {
            var iconBorder = new Border
            {
                Width = 48d,
                Height = 48d
            };
            // A missing resource yields UnsetValue here, which leaves the corner radius at its
            // default.
            iconBorder.SetValue(Border.CornerRadiusProperty, FindTemplateResource("SmallCornerRadius"));
            var iconBrush = new ImageBrush { Stretch = Stretch.Uniform };
            // An ImageBrush has no DataContext of its own, so the binding uses the border as its
            // source and reads Icon from the item that the border is bound to.
            iconBrush.Bind(ImageBrushLoader.SourceProperty,
                           new Binding("DataContext.Icon") { Source = iconBorder });
            // The image is painted as the border's background, and Uniform stretch keeps its
            // aspect ratio inside the 48 by 48 box.
            iconBorder.Background = iconBrush;

            var caption = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            caption.SetValue(TextBlock.FontSizeProperty, FindTemplateResource("SmallFontSize"));
            // With no explicit source, Reservation is resolved against the item in the panel's
            // DataContext.
            caption.Bind(TextBlock.TextProperty, new Binding("Reservation"));

            return new StackPanel
            {
                Margin = new Thickness(8d, 4d, 8d, 4d),
                Spacing = 4d,
                Children = { iconBorder, caption }
            };
        });

    /// <summary>
    /// Items panel laying items out in horizontal wrapping rows.
    /// </summary>
    public ITemplate<Panel?> WrapItemsPanel =>
        new FuncTemplate<Panel?>(() => new WrapPanel { Orientation = Orientation.Horizontal });

    /// <summary>
    /// Card showing a symbol, a secondary information line and the main information line.
    /// </summary>
    public IDataTemplate InformationCardTemplate =>
        new FuncDataTemplate<object>((_, _) =>
        {
            var symbol = new SymbolIcon
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                FontSize = 20d
            };
            symbol.SetValue(TemplatedControl.ForegroundProperty,
                            FindTemplateResource("ControlAccentForegroundBrush"));
            // Icon must hold a value that SymbolProperty accepts.
            symbol.Bind(SymbolIcon.SymbolProperty, new Binding("Icon"));

            var secondaryLine = new TextBlock();
            secondaryLine.SetValue(TextBlock.FontSizeProperty, FindTemplateResource("SmallFontSize"));
            secondaryLine.SetValue(TextBlock.ForegroundProperty,
                                   FindTemplateResource("ControlSecondaryForegroundBrush"));
            // The secondary line, InformationL2, sits above the primary line, InformationL1.
            secondaryLine.Bind(TextBlock.TextProperty, new Binding("InformationL2"));

            var primaryLine = new TextBlock();
            primaryLine.SetValue(TextBlock.FontSizeProperty, FindTemplateResource("MediumFontSize"));
            primaryLine.SetValue(TextBlock.FontWeightProperty, FindTemplateResource("ControlStrongFontWeight"));
            primaryLine.Bind(TextBlock.TextProperty, new Binding("InformationL1"));

            // The margin leaves gaps only to the right and below, so neighbouring cards end up 8
            // apart.
            var card = new Border
            {
                MinWidth = 120d,
                Margin = new Thickness(0d, 0d, 8d, 8d),
                Padding = new Thickness(12d, 8d, 12d, 8d),
                Child = new StackPanel
                {
                    Spacing = 4d,
                    Children = { symbol, secondaryLine, primaryLine }
                }
            };
            card.SetValue(Border.BackgroundProperty, FindTemplateResource("CardBackgroundBrush"));
            card.SetValue(Border.CornerRadiusProperty, FindTemplateResource("MediumCornerRadius"));
            return card;
        });

    /// <summary>
    /// A lookup that finds no resource returns UnsetValue instead of null. Callers pass it to
    /// SetValue, which then keeps the property's default.
    /// </summary>
    private object? FindTemplateResource(string key) =>
        this.TryFindResource(key, out var value) ? value : AvaloniaProperty.UnsetValue;
}
