/*
 * Builds in code the header row for a group of recipes: an icon tile, the group key as title, an
 * item count and a localized tag, laid out in a four-column grid. Sizes, brushes and corners come
 * from theme resources bound by key through BindResource. The title and count come from data
 * bindings, so real values appear only once the control sits under a DataContext and an ancestor
 * Button.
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
    private static Control BuildRecipeGroupHeader(IServiceProvider serviceProvider)
    {
        // The title column takes the remaining width, so a long key is trimmed with an ellipsis
        // instead of pushing the count and tag out of view.
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto,Auto"),
            ColumnSpacing = 8d
        };

        var iconBorder = new Border { Width = 32d, Height = 32d };
        Grid.SetColumn(iconBorder, 0);
        BindResource(iconBorder, Border.BackgroundProperty, "ControlTranslucentHalfBackgroundBrush");
        BindResource(iconBorder, Border.CornerRadiusProperty, "SmallCornerRadius");

        var icon = new SymbolIcon
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Symbol = Symbol.Tag
        };
        BindResource(icon, SymbolIcon.FontSizeProperty, "LargeFontSize");
        BindResource(icon, SymbolIcon.ForegroundProperty, "ControlSecondaryForegroundBrush");
        iconBorder.Child = icon;
        grid.Children.Add(iconBorder);

        var title = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            TextTrimming = TextTrimming.CharacterEllipsis
        };
        Grid.SetColumn(title, 1);
        BindResource(title, TextBlock.FontSizeProperty, "MediumFontSize");
        BindResource(title, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
        title.Bind(TextBlock.TextProperty, new Binding("Key") { FallbackValue = "Recipe" });
        grid.Children.Add(title);

        var count = new IconLabel
        {
            VerticalAlignment = VerticalAlignment.Center,
            Icon = Symbol.Library
        };
        Grid.SetColumn(count, 2);
        BindResource(count, IconLabel.FontSizeProperty, "SmallFontSize");
        BindResource(count, IconLabel.ForegroundProperty, "ControlSecondaryForegroundBrush");
        // The count is read from the nearest ancestor Button's DataContext rather than the
        // header's own, and shows "0" until such a Button with a Group is found.
        count.Bind(IconLabel.TextProperty,
                   new Binding("DataContext.Group.Count")
                   {
                       RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                       {
                           AncestorType = typeof(Button)
                       },
                       FallbackValue = "0"
                   });
        grid.Children.Add(count);

        var tag = new Tag { VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(tag, 3);
        BindResource(tag, Huskui.Avalonia.Controls.Tag.CornerRadiusProperty, "SmallCornerRadius");

        var tagText = new TextBlock();
        var translated = new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_RecipeGroupTagText)
           .ProvideValue(serviceProvider);
        // The extension may return a binding, which keeps the text in step with language changes,
        // or a plain value; a null result leaves the text null.
        if (translated is BindingBase binding)
        {
            tagText.Bind(TextBlock.TextProperty, binding);
        }
        else
        {
            tagText.Text = translated?.ToString();
        }

        tag.Content = tagText;
        grid.Children.Add(tag);

        return grid;
    }

    /// <summary>
    /// Binding to a resource observable means the property updates whenever that resource is
    /// replaced, such as on a theme switch.
    /// </summary>
    private static void BindResource(StyledElement element, AvaloniaProperty property, string key) =>
        element.Bind(property, element.GetResourceObservable(key));
}
