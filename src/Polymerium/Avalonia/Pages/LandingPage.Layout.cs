/*
 * Builds the landing page's visual tree in code instead of markup. Populate stacks four sections
 * onto the page: a header with logo, brand, version and two overview cards; an update notice; a
 * recent-play and statistics row; and a news section. CreateOverviewCard, CreateCaption and
 * CreateValue build the repeated pieces. Styling goes through SetResource, which looks a key up on
 * the page and then on the application and passes the value to Apply. Apply binds the value if it
 * is a binding and sets it otherwise, and translated text from TranslateExtension is attached the
 * same way. Live data comes from bindings to paths on the page's data context.
 */
using System;
using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Models;
using Page = Huskui.Avalonia.Controls.Page;

namespace Polymerium.Avalonia.Pages
{
    public partial class LandingPage : Page
    {
        /// <summary>
        /// The service provider is used only to call ProvideValue on translation extensions. Values
        /// applied through SetResource are read once, while Populate runs, so those properties keep
        /// the resource found at that moment. The gradient stops below instead subscribe to
        /// resource observables.
        /// </summary>
        private static void Populate(IServiceProvider serviceProvider, LandingPage page)
        {
            // If neither the page nor the application defines the key, SetResource does nothing
            // and the padding keeps its default.
            SetResource(page, page, TemplatedControl.PaddingProperty, "PageHeaderlessContentMargin");
            page.Background = Brushes.Transparent;
            page.IsHeaderVisible = false;

            // Sections are added to this stack in a fixed order, and that order is their
            // top-to-bottom order on screen. The 24 spacing separates them.
            var root = new StackPanel { Spacing = 24 };
            page.Content = root;

            // Header: logo, brand and overview counters
            var header = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"), ColumnSpacing = 12 };
            // The columns are Auto, star and Auto: the logo and the overview cards size to their
            // content, and the title panel takes the width left between them.
            root.Children.Add(header);

            var logo = new Image
            {
                [Grid.ColumnProperty] = 0,
                Width = 48,
                Height = 48,
                Opacity = 0.9
            };
            // High-quality interpolation smooths the bitmap when it is scaled into the fixed 48 by
            // 48 box.
            RenderOptions.SetBitmapInterpolationMode(logo, BitmapInterpolationMode.HighQuality);
            // The using declaration disposes the asset stream when Populate returns, after the
            // Bitmap below has been constructed from it.
            using var iconStream = AssetLoader.Open(new Uri("avares://Polymerium/Assets/Icon.png"));
            logo.Source = new Bitmap(iconStream);
            header.Children.Add(logo);

            var titlePanel = new StackPanel { [Grid.ColumnProperty] = 1, VerticalAlignment = VerticalAlignment.Center };
            header.Children.Add(titlePanel);

            var brand = new TextBlock();
            SetResource(page, brand, TextBlock.FontSizeProperty, "ExtraLargeFontSize");
            SetResource(page, brand, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            brand.Text = Program.Brand;
            // Each stop is bound to an observable of its resource key, so the gradient colours
            // follow resource changes rather than being fixed at build time like the SetResource
            // values.
            var startStop = new GradientStop { Offset = 0 };
            startStop.Bind(GradientStop.ColorProperty, page.GetResourceObservable("Accent8Color"));
            var endStop = new GradientStop { Offset = 1 };
            endStop.Bind(GradientStop.ColorProperty, page.GetResourceObservable("Accent11Color"));
            // Relative points 0,0 and 1,1 run the gradient diagonally from the text's top-left
            // corner to its bottom-right corner.
            brand.Foreground = new LinearGradientBrush
            {
                StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative),
                EndPoint = new RelativePoint(1, 1, RelativeUnit.Relative),
                GradientStops = { startStop, endStop }
            };
            titlePanel.Children.Add(brand);

            var versionBlock = new TextBlock();
            SetResource(page, versionBlock, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            var versionRun = new Run();
            // With a Source and no path, the binding targets Program.Version itself, and "v{0}"
            // prefixes it, so a version of 1.2.3 shows as "v1.2.3".
            versionRun.Bind(Run.TextProperty, new Binding { Source = Program.Version, StringFormat = "v{0}" });
            // The null-forgiving operator asserts that Inlines is present on a freshly created
            // TextBlock before runs are appended.
            var inlines = versionBlock.Inlines!;
            inlines.Add(versionRun);
            // The inlines read in order as version, space, middle dot, space and release date, for
            // example "v1.2.3 · " followed by Program.ReleaseDate.
            inlines.Add(" ");
            inlines.Add(new Run { Text = "·" });
            inlines.Add(" ");
            inlines.Add(new Run { Text = Program.ReleaseDate });
            titlePanel.Children.Add(versionBlock);

            var overview = new Grid
            {
                [Grid.ColumnProperty] = 2,
                ColumnDefinitions = new ColumnDefinitions("*,*"),
                ColumnSpacing = 12
            };
            header.Children.Add(overview);
            // Column 0 of the overview grid holds the card bound to InstanceCount, and its
            // fallback "12" is shown when that binding cannot produce a value. The second card
            // takes column 1.
            overview.Children.Add(CreateOverviewCard(serviceProvider, page, 0, Symbol.Calendar, "InstanceCount", "12",
                new TranslateExtension(LanguageManager.Keys.LandingPage_OverviewInstancesLabelText)));
            overview.Children.Add(CreateOverviewCard(serviceProvider, page, 1, Symbol.AppsList, "AccountCount", "1",
                new TranslateExtension(LanguageManager.Keys.LandingPage_OverviewAccountsLabelText)));

            // Update notice
            var updateBar = new InfoBar { Classes = { "Warning" } };
            // ObjectConverters.IsNotNull shows the bar only while UpdateInfo is non-null.
            updateBar.Bind(InfoBar.IsVisibleProperty, new Binding("UpdateInfo") { Converter = ObjectConverters.IsNotNull });
            root.Children.Add(updateBar);

            var updateGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"), ColumnSpacing = 12 };
            updateBar.Content = updateGrid;

            var updateIconBorder = new Border { [Grid.ColumnProperty] = 0, VerticalAlignment = VerticalAlignment.Center };
            SetResource(page, updateIconBorder, Border.CornerRadiusProperty, "SmallCornerRadius");
            var updateIcon = new SymbolIcon
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                IconVariant = IconVariant.Color
            };
            SetResource(page, updateIcon, GenericIcon.FontSizeProperty, "ExtraLargeFontSize");
            updateIcon.Symbol = Symbol.Globe;
            updateIconBorder.Child = updateIcon;
            updateGrid.Children.Add(updateIconBorder);

            var updateTextPanel = new StackPanel
            {
                [Grid.ColumnProperty] = 1,
                VerticalAlignment = VerticalAlignment.Center,
                Spacing = 2
            };
            updateGrid.Children.Add(updateTextPanel);

            var updateTitle = new TextBlock();
            // ProvideValue may yield either a binding or a plain value, and Apply binds or sets
            // accordingly.
            Apply(updateTitle, TextBlock.TextProperty,
                new TranslateExtension(LanguageManager.Keys.LandingPage_UpdateAvailableInfoBarTitle).ProvideValue(serviceProvider));
            updateTextPanel.Children.Add(updateTitle);

            var updateVersion = new TextBlock();
            SetResource(page, updateVersion, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            // The path reaches into UpdateInfo, so this text has a value only when UpdateInfo
            // exists, which is also when the bar is visible.
            updateVersion.Bind(TextBlock.TextProperty, new Binding("UpdateInfo.Version") { StringFormat = "v{0}" });
            updateTextPanel.Children.Add(updateVersion);

            var updateButton = new Button
            {
                [Grid.ColumnProperty] = 2,
                Classes = { "Primary" },
                Padding = new Thickness(12, 6, 12, 6),
                VerticalAlignment = VerticalAlignment.Center
            };
            updateButton.Bind(Button.CommandProperty, new Binding("UpdateCommand"));
            // The command receives the whole UpdateInfo object as its parameter, not only its
            // version.
            updateButton.Bind(Button.CommandParameterProperty, new Binding("UpdateInfo"));
            var updateLabel = new IconLabel { Icon = Symbol.ArrowRepeatAll };
            Apply(updateLabel, IconLabel.TextProperty,
                new TranslateExtension(LanguageManager.Keys.LandingPage_UpdateAvailableInfoBarAction).ProvideValue(serviceProvider));
            updateButton.Content = updateLabel;
            updateGrid.Children.Add(updateButton);

            // Recent play and statistics
            var playGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto"), ColumnSpacing = 12 };
            root.Children.Add(playGrid);

            var recentPlay = new PlaceholderContainer
            {
                [Grid.RowProperty] = 0,
                [Grid.ColumnProperty] = 0,
                ClipToBounds = false
            };
            // The container's Source follows the RecentPlay path. The placeholder card built below
            // is assigned as its Placeholder.
            recentPlay.Bind(PlaceholderContainer.SourceProperty, new Binding("RecentPlay"));
            recentPlay.SourceTemplate =
                new FuncDataTemplate<RecentPlayModel>((_, _) => BuildRecentPlayTemplate(serviceProvider));
            var placeholderCard = new Card();
            SetResource(page, placeholderCard, TemplatedControl.CornerRadiusProperty, "MediumCornerRadius");
            var placeholderPanel = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Spacing = 8
            };
            placeholderCard.Content = placeholderPanel;
            var placeholderIcon = new SymbolIcon { HorizontalAlignment = HorizontalAlignment.Center };
            SetResource(page, placeholderIcon, GenericIcon.FontSizeProperty, "ExtraLargeFontSize");
            SetResource(page, placeholderIcon, TemplatedControl.ForegroundProperty, "ControlSecondaryForegroundBrush");
            placeholderIcon.Symbol = Symbol.Document;
            placeholderPanel.Children.Add(placeholderIcon);
            var placeholderText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            SetResource(page, placeholderText, TextBlock.FontSizeProperty, "LargeFontSize");
            SetResource(page, placeholderText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            Apply(placeholderText, TextBlock.TextProperty,
                new TranslateExtension(LanguageManager.Keys.LandingPage_NoRecentPlayLabelText).ProvideValue(serviceProvider));
            placeholderPanel.Children.Add(placeholderText);
            recentPlay.Placeholder = placeholderCard;
            playGrid.Children.Add(recentPlay);

            // Column 1 is Auto, so the statistics card is only as wide as its content and the
            // recent-play container takes the rest.
            var statisticsCard = new Card { [Grid.RowProperty] = 0, [Grid.ColumnProperty] = 1 };
            playGrid.Children.Add(statisticsCard);
            var statisticsPanel = new StackPanel { Spacing = 10, VerticalAlignment = VerticalAlignment.Center };
            statisticsCard.Content = statisticsPanel;

            var hoursPanel = new StackPanel { Spacing = 6 };
            statisticsPanel.Children.Add(hoursPanel);
            hoursPanel.Children.Add(CreateCaption(serviceProvider, page,
                new TranslateExtension(LanguageManager.Keys.LandingPage_StatisticsHoursLabelText)));
            hoursPanel.Children.Add(CreateValue(page, "ExtraLargeFontSize",
                new Binding("PlayTime") { StringFormat = "{0:0.0} hrs", FallbackValue = "45.3 hrs" }));

            // The divider separates the hours figure from the two counters beneath it.
            statisticsPanel.Children.Add(new Divider { Height = 1, Orientation = Orientation.Horizontal });

            var countersGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,*"), ColumnSpacing = 12 };
            statisticsPanel.Children.Add(countersGrid);

            var sessionsPanel = new StackPanel { [Grid.ColumnProperty] = 0, Spacing = 4 };
            countersGrid.Children.Add(sessionsPanel);
            sessionsPanel.Children.Add(CreateCaption(serviceProvider, page,
                new TranslateExtension(LanguageManager.Keys.LandingPage_StatisticsSessionsLabelText)));
            sessionsPanel.Children.Add(CreateValue(page, "LargeFontSize",
                new Binding("PlayCount") { FallbackValue = "12" }));

            var activeDaysPanel = new StackPanel { [Grid.ColumnProperty] = 1, Spacing = 4 };
            countersGrid.Children.Add(activeDaysPanel);
            activeDaysPanel.Children.Add(CreateCaption(serviceProvider, page,
                new TranslateExtension(LanguageManager.Keys.LandingPage_StatisticsActiveDaysLabelText)));
            activeDaysPanel.Children.Add(CreateValue(page, "LargeFontSize",
                new Binding("ActiveDays") { FallbackValue = "6" }));

            // News
            var newsPanel = new DockPanel { MinHeight = 24, VerticalSpacing = 8 };
            // A DockPanel fills with its last child by default. The title docks to the top and the
            // news container, added last, takes the remaining space.
            root.Children.Add(newsPanel);

            var newsTitle = new TextBlock();
            DockPanel.SetDock(newsTitle, Dock.Top);
            SetResource(page, newsTitle, TextBlock.FontSizeProperty, "LargeFontSize");
            SetResource(page, newsTitle, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            Apply(newsTitle, TextBlock.TextProperty,
                new TranslateExtension(LanguageManager.Keys.LandingPage_MinecraftNewsLabelText).ProvideValue(serviceProvider));
            newsPanel.Children.Add(newsTitle);

            var newsContainer = new LazyContainer { MinHeight = 220 };
            // The container's Source follows MinecraftNewsLazyList, and the IList template below
            // builds the items control for it.
            newsContainer.Bind(LazyContainer.SourceProperty, new Binding("MinecraftNewsLazyList"));
            newsContainer.SourceTemplate =
                new FuncDataTemplate<IList>((_, _) => BuildNewsItemsControl(serviceProvider));

            // This card becomes the container's FaultContent. Its MinHeight of 220 matches the
            // container's, so swapping in the fault view keeps the section height.
            var faultCard = new Card { MinHeight = 220 };
            var faultPanel = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Spacing = 12
            };
            faultCard.Content = faultPanel;

            var faultText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            SetResource(page, faultText, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            Apply(faultText, TextBlock.TextProperty,
                new TranslateExtension(LanguageManager.Keys.LandingPage_MinecraftNewsErrorText).ProvideValue(serviceProvider));
            faultPanel.Children.Add(faultText);

            var retryButton = new Button { Classes = { "Small" }, HorizontalAlignment = HorizontalAlignment.Center };
            // FindAncestor walks up to the nearest LandingPage and reads RetryNewsPullCommand from
            // that page's DataContext. The command is therefore not taken from the data context
            // the fault content inherits inside the container.
            retryButton.Bind(Button.CommandProperty, new Binding("DataContext.RetryNewsPullCommand")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(LandingPage) }
            });
            // Unlike the Classes entry, the theme is set through the resource lookup and is left
            // unchanged when the key is not found.
            SetResource(page, retryButton, Button.ThemeProperty, "OutlineButtonTheme");
            var retryLabel = new IconLabel { Icon = Symbol.ArrowRedo };
            Apply(retryLabel, IconLabel.TextProperty,
                new TranslateExtension(LanguageManager.Keys.LandingPage_RetryButtonText).ProvideValue(serviceProvider));
            retryButton.Content = retryLabel;
            faultPanel.Children.Add(retryButton);

            newsContainer.FaultContent = faultCard;
            newsPanel.Children.Add(newsContainer);

            // A new name scope is attached to the page and marked complete. Populate registers no
            // names into it before calling Complete.
            var nameScope = new NameScope();
            NameScope.SetNameScope(page, nameScope);
            nameScope.Complete();
        }

        /// <summary>
        /// Builds one header counter card placed in the given column. Its two-by-two grid puts the
        /// icon top-left, the bound count top-right and the translated caption below the count.
        /// countPath is the binding path, and countFallback is shown when that path yields nothing.
        /// </summary>
        private static Card CreateOverviewCard(IServiceProvider serviceProvider, LandingPage page, int column,
            Symbol symbol, string countPath, string countFallback, TranslateExtension label)
        {
            var card = new Card { [Grid.ColumnProperty] = column, Padding = new Thickness(12, 8, 12, 8) };
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*"),
                ColumnSpacing = 12,
                RowDefinitions = new RowDefinitions("*,Auto")
            };
            card.Content = grid;

            var icon = new SymbolIcon { [Grid.RowProperty] = 0, [Grid.ColumnProperty] = 0 };
            SetResource(page, icon, GenericIcon.FontSizeProperty, "ExtraLargeFontSize");
            SetResource(page, icon, TemplatedControl.ForegroundProperty, "ControlAccentForegroundBrush");
            icon.Symbol = symbol;
            grid.Children.Add(icon);

            var count = new TextBlock { [Grid.RowProperty] = 0, [Grid.ColumnProperty] = 1 };
            SetResource(page, count, TextBlock.FontSizeProperty, "LargeFontSize");
            SetResource(page, count, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            // The count is bound by path against the inherited data context, with the caller's
            // fallback string used when the binding fails.
            count.Bind(TextBlock.TextProperty, new Binding(countPath) { FallbackValue = countFallback });
            grid.Children.Add(count);

            var caption = new TextBlock { [Grid.RowProperty] = 1, [Grid.ColumnProperty] = 1 };
            SetResource(page, caption, TextBlock.FontSizeProperty, "SmallFontSize");
            SetResource(page, caption, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            Apply(caption, TextBlock.TextProperty, label.ProvideValue(serviceProvider));
            grid.Children.Add(caption);

            return card;
        }

        /// <summary>
        /// Creates a secondary-coloured caption at the medium font size whose text comes from the
        /// translation extension, bound or set through Apply.
        /// </summary>
        private static TextBlock CreateCaption(IServiceProvider serviceProvider, LandingPage page, TranslateExtension label)
        {
            var caption = new TextBlock();
            SetResource(page, caption, TextBlock.FontSizeProperty, "MediumFontSize");
            SetResource(page, caption, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            Apply(caption, TextBlock.TextProperty, label.ProvideValue(serviceProvider));
            return caption;
        }

        /// <summary>
        /// Creates a bold value text. The caller supplies both the font-size resource key and the
        /// binding, so the format and fallback are decided at the call site.
        /// </summary>
        private static TextBlock CreateValue(LandingPage page, string fontSizeKey, Binding binding)
        {
            var value = new TextBlock();
            SetResource(page, value, TextBlock.FontSizeProperty, fontSizeKey);
            SetResource(page, value, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            value.Bind(TextBlock.TextProperty, binding);
            return value;
        }

        private static void SetResource(LandingPage page, AvaloniaObject target, AvaloniaProperty property, string key)
        {
            // The application is searched only when the page lookup fails, because ||
            // short-circuits, and both lookups write to the same value variable. A null
            // Application.Current counts as not found, so the property is left untouched.
            if (page.TryFindResource(key, out var value)
                || (Application.Current?.TryFindResource(key, out value) ?? false))
            {
                Apply(target, property, value);
            }
        }

        /// <summary>
        /// Chooses between binding and setting. A BindingBase is attached with Bind, and any other
        /// value, including null, is written directly with SetValue.
        /// </summary>
        private static void Apply(AvaloniaObject target, AvaloniaProperty property, object? value)
        {
            if (value is BindingBase binding)
            {
                target.Bind(property, binding);
            }
            else
            {
                target.SetValue(property, value);
            }
        }
    }
}
