/*
 * Builds, in code, two parts of the landing page: the card for the most recently played instance
 * and the news list. BuildRecentPlayTemplate lays out a two-row grid and calls
 * BuildRecentPlayFigure once for each statistic. BuildNewsItemsControl sets up an ItemsControl
 * whose panel comes from BuildNewsPanel and whose item cards come from BuildNewsCard. Data reaches
 * the controls through bindings against the DataContext, theme values through resource
 * observables, and translated labels through TranslateExtension values passed to Apply.
 */
using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Assets;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using Page = Huskui.Avalonia.Controls.Page;

namespace Polymerium.Avalonia.Pages;

public partial class LandingPage : Page
{
    /// <summary>
    /// The card of the instance played last (a RecentPlayModel as DataContext): thumbnail, name,
    /// game version and loader, when it was last played, its package count, play time and session
    /// count, and a button that plays it through the page model's PlayCommand.
    /// </summary>
    internal static Control BuildRecentPlayTemplate(IServiceProvider serviceProvider)
    {
        // Row 0 holds the thumbnail, the heading and the play button. The star middle column takes
        // the leftover width, so a long name is trimmed with an ellipsis instead of pushing the
        // button out. Row 1 holds the figures across all three columns.
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
            RowDefinitions = new RowDefinitions("Auto,Auto"),
            ColumnSpacing = 12d,
            RowSpacing = 12d
        };

        var thumbnail = new Image { Width = 64d, Height = 64d, Stretch = Stretch.UniformToFill };
        // An instance without a thumbnail shows the program's icon.
        thumbnail.Bind(ImageLoader.SourceProperty, new Binding("Basic.Thumbnail") { TargetNullValue = AssetUriIndex.IconBitmap });
        // ClipToBounds cuts the UniformToFill image, which can overflow its 64 by 64 box, to the
        // border's rounded corners.
        var thumbnailBorder = new Border { ClipToBounds = true, Child = thumbnail, VerticalAlignment = VerticalAlignment.Center };
        // The radius is bound to a resource observable rather than looked up once, so it follows
        // later changes to the resource.
        thumbnailBorder.Bind(Border.CornerRadiusProperty, thumbnailBorder.GetResourceObservable("MediumCornerRadius"));
        grid.Children.Add(thumbnailBorder);

        var heading = new StackPanel { [Grid.ColumnProperty] = 1, Spacing = 2d, VerticalAlignment = VerticalAlignment.Center };
        grid.Children.Add(heading);
        var name = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        name.Bind(TextBlock.FontSizeProperty, name.GetResourceObservable("LargeFontSize"));
        name.Bind(TextBlock.FontWeightProperty, name.GetResourceObservable("ControlStrongFontWeight"));
        name.Bind(TextBlock.TextProperty, new Binding("Basic.Name"));
        heading.Children.Add(name);
        var version = new TextBlock();
        version.Bind(TextBlock.ForegroundProperty, version.GetResourceObservable("ControlSecondaryForegroundBrush"));
        version.Bind(TextBlock.TextProperty, new Binding("Basic.Version"));
        var loader = new TextBlock();
        loader.Bind(TextBlock.ForegroundProperty, loader.GetResourceObservable("ControlSecondaryForegroundBrush"));
        loader.Bind(TextBlock.TextProperty, new Binding("Basic.LoaderLabel") { StringFormat = "· {0}" });
        // When Basic.Loader is null the loader label is hidden, so only the version shows and no
        // stray "·" separator is left after it.
        loader.Bind(Visual.IsVisibleProperty, new Binding("Basic.Loader") { Converter = ObjectConverters.IsNotNull });
        heading.Children.Add(new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4d, Children = { version, loader } });
        var lastPlayed = new IconLabel { Icon = Symbol.Clock };
        lastPlayed.Bind(TemplatedControl.FontSizeProperty, lastPlayed.GetResourceObservable("SmallFontSize"));
        lastPlayed.Bind(TemplatedControl.ForegroundProperty, lastPlayed.GetResourceObservable("ControlSecondaryForegroundBrush"));
        lastPlayed.Bind(IconLabel.TextProperty, new Binding("LastPlayedText"));
        heading.Children.Add(lastPlayed);

        var play = new Button { [Grid.ColumnProperty] = 2, Classes = { "Primary" }, VerticalAlignment = VerticalAlignment.Center };
        // The card is the PlaceholderContainer's content, so the command is the page model's, found
        // through the page, and the instance's key is its parameter.
        play.Bind(Button.CommandProperty, new Binding("DataContext.PlayCommand")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(LandingPage) }
        });
        // Basic.Key is passed to PlayCommand as its parameter, which tells the page model which
        // instance to launch.
        play.Bind(Button.CommandParameterProperty, new Binding("Basic.Key"));
        var playLabel = new IconLabel { Icon = Symbol.Play };
        Apply(playLabel, IconLabel.TextProperty,
            new TranslateExtension(LanguageManager.Keys.LandingPage_RecentPlayButtonText).ProvideValue(serviceProvider));
        play.Content = playLabel;
        grid.Children.Add(play);

        var figures = new Grid
        {
            [Grid.RowProperty] = 1,
            [Grid.ColumnSpanProperty] = 3,
            ColumnDefinitions = new ColumnDefinitions("*,*,*"),
            ColumnSpacing = 12d
        };
        // Each figure goes into its own star column, so columns 0, 1 and 2 split the row into
        // equal thirds. Their bindings have no source, so they resolve against the card's
        // RecentPlayModel DataContext.
        figures.Children.Add(BuildRecentPlayFigure(serviceProvider, 0, LanguageManager.Keys.LandingPage_RecentPlayPackagesText,
            new Binding("PackageCount")));
        figures.Children.Add(BuildRecentPlayFigure(serviceProvider, 1, LanguageManager.Keys.LandingPage_RecentPlayPlayTimeText,
            new Binding("PlayTimeText")));
        figures.Children.Add(BuildRecentPlayFigure(serviceProvider, 2, LanguageManager.Keys.LandingPage_RecentPlaySessionsText,
            new Binding("Sessions")));
        grid.Children.Add(figures);

        return new Card { Content = grid };
    }

    /// <summary>
    /// Stacks a translated caption above a bold value and places the stack in the given column of
    /// the figures grid. The caller supplies the value binding, so the same layout serves both a
    /// raw count and preformatted text.
    /// </summary>
    private static StackPanel BuildRecentPlayFigure(IServiceProvider serviceProvider, int column, string key, Binding value)
    {
        var caption = new TextBlock();
        caption.Bind(TextBlock.FontSizeProperty, caption.GetResourceObservable("SmallFontSize"));
        caption.Bind(TextBlock.ForegroundProperty, caption.GetResourceObservable("ControlSecondaryForegroundBrush"));
        Apply(caption, TextBlock.TextProperty, new TranslateExtension(key).ProvideValue(serviceProvider));
        var text = new TextBlock();
        text.Bind(TextBlock.FontWeightProperty, text.GetResourceObservable("ControlStrongFontWeight"));
        text.Bind(TextBlock.TextProperty, value);
        return new StackPanel { [Grid.ColumnProperty] = column, Spacing = 2d, Children = { caption, text } };
    }

    /// <summary>
    /// The empty-path binding below sets ItemsSource to the DataContext itself, so this control
    /// expects its DataContext to be the news collection. Each MinecraftNewsModel item is turned
    /// into a card by BuildNewsCard, and the cards are arranged by a WaterfallPanel from
    /// BuildNewsPanel.
    /// </summary>
    internal static ItemsControl BuildNewsItemsControl(IServiceProvider serviceProvider)
    {
        var items = new ItemsControl
        {
            ItemsPanel = new FuncTemplate<Panel?>(BuildNewsPanel),
            ItemTemplate = new FuncDataTemplate<MinecraftNewsModel>((news, _) => BuildNewsCard(news, serviceProvider))
        };
        items.Bind(ItemsControl.ItemsSourceProperty, new Binding());
        return items;
    }

    private static Panel BuildNewsPanel()
    {
        var panel = new WaterfallPanel();
        // The column width is set at Template priority, so a local value set on the panel still
        // takes precedence over it.
        panel.SetValue(WaterfallPanel.ColumnWidthProperty, 262d, BindingPriority.Template);
        return panel;
    }

    private static Control BuildNewsCard(MinecraftNewsModel news, IServiceProvider serviceProvider)
    {
        var grid = new Grid { RowDefinitions = new RowDefinitions("Auto,*"), RowSpacing = 12d };

        // The cover is painted as the border's background brush rather than shown in an Image, so
        // the border's rounded corners shape it.
        var cover = new ImageBrush { Stretch = Stretch.UniformToFill };
        // An ImageBrush is not an element of the visual tree and has no DataContext, so the item
        // is given to this binding explicitly as its Source.
        cover.Bind(ImageBrushLoader.SourceProperty, new Binding("Cover") { Source = news });
        var coverBorder = new Border { Background = cover };
        coverBorder.Bind(Border.CornerRadiusProperty, coverBorder.GetResourceObservable("MediumCornerRadius"));
        var coverBox = new ConstrainedBox { AspectRatio = "117:50", Content = coverBorder };
        Grid.SetRow(coverBox, 0);
        grid.Children.Add(coverBox);

        var details = new StackPanel { Spacing = 4d };
        Grid.SetRow(details, 1);
        grid.Children.Add(details);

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

        // The footer holds the read link on the right and the date in the remaining space.
        var footer = new DockPanel { HorizontalSpacing = 8d };
        details.Children.Add(footer);

        var readLink = new HyperlinkButton { Padding = new Thickness(0d, 0d, 0d, 0d) };
        // The translation is a binding, so it is bound (through Apply) rather than set as the content.
        Apply(readLink, ContentControl.ContentProperty,
            new TranslateExtension(LanguageManager.Keys.LandingPage_ReadMinecraftNewsButtonText).ProvideValue(serviceProvider));
        // The link is added before the date, so DockPanel reserves its right-hand space first.
        DockPanel.SetDock(readLink, Dock.Right);
        readLink.Bind(HyperlinkButton.NavigateUriProperty, new Binding("Link"));
        footer.Children.Add(readLink);

        // As the DockPanel's last child, the date fills whatever width the link leaves.
        var date = new IconLabel { Icon = (Symbol)90 };
        date.Bind(TemplatedControl.FontSizeProperty, date.GetResourceObservable("SmallFontSize"));
        date.Bind(TemplatedControl.ForegroundProperty, date.GetResourceObservable("ControlSecondaryForegroundBrush"));
        date.Bind(IconLabel.TextProperty, new Binding("Date"));
        footer.Children.Add(date);

        // Each news item is wrapped in a Card, matching the recent-play card.
        return new Card { Content = grid };
    }
}
