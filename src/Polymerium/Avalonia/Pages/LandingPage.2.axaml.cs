using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Media;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Pages;

public partial class LandingPage : Page
{
    internal static ItemsControl BuildNewsItemsControl(IServiceProvider serviceProvider)
    {
        var items = new ItemsControl
        {
            ItemsPanel = new FuncTemplate<Panel?>(BuildNewsPanel),
            ItemTemplate = new FuncDataTemplate<MinecraftNewsModel>((news, _) => BuildNewsCard(news, serviceProvider))
        };
        // An empty Binding takes the whole DataContext, so the page's data context must itself be
        // the news collection; each item then becomes its card's DataContext.
        items.Bind(ItemsControl.ItemsSourceProperty, new Binding());
        return items;
    }

    private static Panel BuildNewsPanel()
    {
        var panel = new WaterfallPanel();
        // Template priority lets a style or local value on the panel override this 262 column
        // width.
        panel.SetValue(WaterfallPanel.ColumnWidthProperty, 262d, BindingPriority.Template);
        return panel;
    }

    private static Control BuildNewsCard(MinecraftNewsModel news, IServiceProvider serviceProvider)
    {
        var grid = new Grid { RowDefinitions = new RowDefinitions("Auto,*"), RowSpacing = 12d };

        var cover = new ImageBrush { Stretch = Stretch.UniformToFill };
        // The cover binding sets Source to the news item explicitly, because an ImageBrush is not
        // a control and does not inherit the card's DataContext.
        cover.Bind(ImageBrushLoader.SourceProperty, new Binding("Cover") { Source = news });
        var coverBorder = new Border { Background = cover };
        // The corner radius follows the MediumCornerRadius resource, so it updates when the theme
        // resource changes.
        coverBorder.Bind(Border.CornerRadiusProperty, coverBorder.GetResourceObservable("MediumCornerRadius"));
        // A 117:50 ratio gives a 262-wide column a cover about 112 high (262 × 50 / 117).
        var coverBox = new ConstrainedBox { AspectRatio = "117:50", Content = coverBorder };
        Grid.SetRow(coverBox, 0);
        grid.Children.Add(coverBox);

        var details = new StackPanel { Spacing = 4d };
        Grid.SetRow(details, 1);
        grid.Children.Add(details);

        // Category stays on one line and trims with an ellipsis, while title and description wrap.
        var category = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        category.Bind(TextBlock.FontSizeProperty, category.GetResourceObservable("SmallFontSize"));
        category.Bind(TextBlock.ForegroundProperty, category.GetResourceObservable("ControlSecondaryForegroundBrush"));
        category.Bind(TextBlock.TextProperty, new Binding("Category"));
        details.Children.Add(category);

        var title = new TextBlock { TextWrapping = TextWrapping.Wrap };
        title.Bind(TextBlock.FontSizeProperty, title.GetResourceObservable("LargeFontSize"));
        title.Bind(TextBlock.FontWeightProperty, title.GetResourceObservable("ControlStrongFontWeight"));
        title.Bind(TextBlock.TextProperty, new Binding("Title"));
        details.Children.Add(title);

        var description = new TextBlock { TextWrapping = TextWrapping.Wrap };
        description.Bind(TextBlock.TextProperty, new Binding("Description"));
        details.Children.Add(description);

        var footer = new DockPanel { HorizontalSpacing = 8d };
        details.Children.Add(footer);

        var readLink = new HyperlinkButton
        {
            Padding = new Thickness(0d, 0d, 0d, 0d),
            Content = new TranslateExtension(LanguageManager.Keys.LandingPage_ReadMinecraftNewsButtonText)
                .ProvideValue(serviceProvider)
        };
        // The link is docked right and added before the date, so the date, added last, fills the
        // remaining width of the footer.
        DockPanel.SetDock(readLink, Dock.Right);
        readLink.Bind(HyperlinkButton.NavigateUriProperty, new Binding("Link"));
        footer.Children.Add(readLink);

        var date = new IconLabel { Icon = (Symbol)90 };
        date.Bind(TemplatedControl.FontSizeProperty, date.GetResourceObservable("SmallFontSize"));
        date.Bind(TemplatedControl.ForegroundProperty, date.GetResourceObservable("ControlSecondaryForegroundBrush"));
        date.Bind(IconLabel.TextProperty, new Binding("Date"));
        footer.Children.Add(date);

        return new Card { Content = grid };
    }
}
