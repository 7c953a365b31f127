/*
 * Builds, in code, the header shown for a collection group on the instance setup page: a
 * four-column grid with an icon tile, the collection name, a package count and a translated tag.
 * Sizes, brushes and corner radii come from resource keys through BindResource rather than fixed
 * values. The name binds to the header's own data context, while the count reads from the nearest
 * enclosing Button's data context. The service provider is used only to resolve the tag text.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    private static Control BuildCollectionGroupHeader(IServiceProvider serviceProvider)
    {
        // Only the name column is star-sized, so it takes the leftover width and trims with an
        // ellipsis while the icon, count and tag keep their natural size.
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto,Auto"),
            ColumnSpacing = 8d
        };

        var icon = new SymbolIcon
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Symbol = Symbol.Collections
        };
        BindResource(icon, SymbolIcon.FontSizeProperty, "LargeFontSize");
        BindResource(icon, SymbolIcon.ForegroundProperty, "ControlSecondaryForegroundBrush");

        var iconHolder = new Border { Width = 32d, Height = 32d, Child = icon };
        Grid.SetColumn(iconHolder, 0);
        BindResource(iconHolder, Border.BackgroundProperty, "ControlTranslucentHalfBackgroundBrush");
        BindResource(iconHolder, Border.CornerRadiusProperty, "SmallCornerRadius");
        grid.Children.Add(iconHolder);

        var name = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            TextTrimming = TextTrimming.CharacterEllipsis
        };
        Grid.SetColumn(name, 1);
        BindResource(name, TextBlock.FontSizeProperty, "MediumFontSize");
        BindResource(name, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        // Shows "Collection" when the data context has no readable Name.
        name.Bind(TextBlock.TextProperty, new ReflectionBinding("Name") { FallbackValue = "Collection" });
        grid.Children.Add(name);

        var count = new IconLabel
        {
            VerticalAlignment = VerticalAlignment.Center,
            Icon = Symbol.PuzzlePiece
        };
        Grid.SetColumn(count, 2);
        BindResource(count, IconLabel.FontSizeProperty, "SmallFontSize");
        BindResource(count, IconLabel.ForegroundProperty, "ControlSecondaryForegroundBrush");
        // The count comes from the ancestor Button's DataContext, not this header's. It shows "0"
        // when there is no such Button or the path fails.
        count.Bind(IconLabel.TextProperty,
                   new ReflectionBinding("DataContext.Packages.Count")
                   {
                       RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                       {
                           AncestorType = typeof(Button)
                       },
                       FallbackValue = "0"
                   });
        grid.Children.Add(count);

        var tagText = new TextBlock();
        var translated =
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_CollectionGroupTagText)
               .ProvideValue(serviceProvider);
        // A binding result is bound so the text follows it. Any other result is set once, and a
        // non-string value leaves the text null.
        if (translated is BindingBase binding)
            tagText.Bind(TextBlock.TextProperty, binding);
        else
            tagText.Text = translated as string;

        var tag = new Tag { VerticalAlignment = VerticalAlignment.Center, Content = tagText };
        Grid.SetColumn(tag, 3);
        BindResource(tag, Huskui.Avalonia.Controls.Tag.CornerRadiusProperty, "SmallCornerRadius");
        grid.Children.Add(tag);

        return grid;
    }

    /// <summary>
    /// The control resolves the key from its own resource lookup, and the property takes each value
    /// the observable emits.
    /// </summary>
    private static void BindResource(Control control, AvaloniaProperty property, string key) =>
        control.Bind(property, control.GetResourceObservable(key));
}
