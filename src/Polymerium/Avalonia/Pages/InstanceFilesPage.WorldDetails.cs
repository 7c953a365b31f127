/*
 * Builds the detail view for one world as a control tree. The tree has a header with a thumbnail,
 * title, tags and a last-played line, an open button, a two-column details card, and expanders for
 * data packs and players. Two binding helpers supply the values. ItemBinding reads a property from
 * the control's own data context, the world item. PageBinding climbs to the nearest
 * InstanceFilesPage, casts its DataContext to InstanceFilesPageModel and follows a property chain.
 * SetResource ties styling to resource keys, and list panels and items are built on demand by
 * Build_24 through Build_28 with the same service provider.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Media;
using CompiledAvaloniaXaml;
using FluentIcons.Avalonia;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    private partial class XamlClosure_97
    {
        /// <summary>
        /// Returns the root StackPanel as object, ready for the caller to attach. The item bindings
        /// resolve against whatever data context the root inherits there.
        /// </summary>
        public static object Build_23(IServiceProvider serviceProvider)
        {
            var root = new StackPanel { Spacing = 12 };

            // The Auto column sizes to the fixed 82-pixel thumbnail, and the star column gives the
            // summary all remaining width.
            var header = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 12 };
            root.Children.Add(header);

            var thumbnail = new Border { Width = 82, Height = 82 };
            Grid.SetColumn(thumbnail, 0);
            SetResource(thumbnail, Border.CornerRadiusProperty, "MediumCornerRadius");
            // Uniform stretch keeps the image's aspect ratio inside the square, leaving empty
            // bands rather than cropping.
            var thumbnailBrush = new ImageBrush { Stretch = Stretch.Uniform };
            var thumbnailSource = ItemBinding(XamlIlHelpers.Thumbnail());
            // The brush is not part of the visual tree, so its binding has no data context of its
            // own. Anchoring it to the border lets the path resolve through the border's context,
            // and the weak reference keeps the brush from holding the border alive.
            thumbnailSource.DefaultAnchor = new WeakReference(thumbnail);
            thumbnailBrush.Bind(ImageBrush.SourceProperty, thumbnailSource);
            thumbnail.Background = thumbnailBrush;
            header.Children.Add(thumbnail);

            var summary = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Spacing = 6 };
            Grid.SetColumn(summary, 1);
            header.Children.Add(summary);

            var title = new TextBlock();
            SetResource(title, TextBlock.FontSizeProperty, "ExtraLargeFontSize");
            SetResource(title, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            title.Bind(TextBlock.TextProperty, ItemBinding(XamlIlHelpers.Title()));
            summary.Children.Add(title);

            var tags = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };
            summary.Children.Add(tags);
            tags.Children.Add(CreateTag(XamlIlHelpers.Version()));
            tags.Children.Add(CreateTag(XamlIlHelpers.GameMode()));
            tags.Children.Add(CreateTag(XamlIlHelpers.Difficulty()));
            var hardcoreTag = new Huskui.Avalonia.Controls.Tag();
            hardcoreTag.Classes.Add("Danger");
            // The hardcore tag shows only while the item's IsHardcore is true, unlike the three
            // tags above, which always show.
            hardcoreTag.Bind(Visual.IsVisibleProperty, ItemBinding(XamlIlHelpers.IsHardcore()));
            hardcoreTag.Content = "Hardcore";
            tags.Children.Add(hardcoreTag);

            var lastPlayed = new TextBlock();
            var lastPlayedLabel = new Run { Text = "Last Played:" };
            SetResource(lastPlayedLabel, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");
            lastPlayed.Inlines.Add(lastPlayedLabel);
            // The literal space separates the label run from the value run, since adjacent runs
            // render with no gap.
            lastPlayed.Inlines.Add(" ");
            var lastPlayedValue = new Run();
            lastPlayedValue.Bind(Run.TextProperty, ItemBinding(XamlIlHelpers.LastPlayed()));
            lastPlayed.Inlines.Add(lastPlayedValue);
            summary.Children.Add(lastPlayed);

            var actions = new Huskui.Avalonia.Controls.ButtonGroup();
            root.Children.Add(actions);
            var openButton = new Button();
            actions.Items.Add(openButton);
            var openCommand = PageBinding(XamlIlHelpers.OpenCommand());
            // If the page ancestor or its model cannot be found, the command falls back to null,
            // so the button has no command rather than a stale one.
            openCommand.FallbackValue = null;
            openButton.Bind(Button.CommandProperty, openCommand);
            // The command gets the item's FullPath as its parameter, so the page-level command
            // knows which world to open.
            openButton.Bind(Button.CommandParameterProperty, ItemBinding(XamlIlHelpers.FullPath()));
            var openIcon = new SymbolIcon();
            SetResource(openIcon, FluentIcons.Avalonia.Internals.GenericIcon.FontSizeProperty, "MediumFontSize");
            openIcon.Symbol = FluentIcons.Common.Symbol.Open;
            openButton.Content = openIcon;

            var details = new Huskui.Avalonia.Controls.Card { BorderThickness = new Thickness(0) };
            root.Children.Add(details);
            var detailsPanel = new StackPanel { Spacing = 12 };
            details.Content = detailsPanel;

            var detailsTitle = new TextBlock();
            SetResource(detailsTitle, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            // ProvideValue may return either a binding or a plain string, and Apply handles both.
            // A binding lets the text follow the current language.
            Apply(detailsTitle, TextBlock.TextProperty, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_DetailsLabelText).ProvideValue(serviceProvider));
            detailsPanel.Children.Add(detailsTitle);

            // The five Auto rows match the five label/value pairs, placed at row indices 0 through
            // 4.
            var detailsGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*"),
                ColumnSpacing = 16,
                RowDefinitions = new RowDefinitions("Auto,Auto,Auto,Auto,Auto"),
                RowSpacing = 8
            };
            detailsPanel.Children.Add(detailsGrid);

            // Game time is built by hand instead of with CreateValue because it needs a trailing
            // unit run in the secondary brush after the bound value.
            detailsGrid.Children.Add(CreateLabel("Game Time:", 0));
            var gameTime = new TextBlock();
            Grid.SetRow(gameTime, 0);
            Grid.SetColumn(gameTime, 1);
            var gameTimeValue = new Run();
            gameTimeValue.Bind(Run.TextProperty, ItemBinding(XamlIlHelpers.GameTime()));
            gameTime.Inlines.Add(gameTimeValue);
            gameTime.Inlines.Add(" ");
            var gameTimeUnit = new Run { Text = "ticks" };
            SetResource(gameTimeUnit, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");
            gameTime.Inlines.Add(gameTimeUnit);
            detailsGrid.Children.Add(gameTime);

            detailsGrid.Children.Add(CreateLabel("Day:", 1));
            detailsGrid.Children.Add(CreateValue(XamlIlHelpers.Day(), 1));

            detailsGrid.Children.Add(CreateLabel("Day Time:", 2));
            detailsGrid.Children.Add(CreateValue(XamlIlHelpers.DayTime(), 2));

            detailsGrid.Children.Add(CreateLabel("Commands:", 3));
            detailsGrid.Children.Add(CreateValue(XamlIlHelpers.AllowCommands(), 3));

            detailsGrid.Children.Add(CreateLabel("Folder:", 4));
            var folder = CreateValue(XamlIlHelpers.Folder(), 4);
            // Folder paths can be long, so only this value wraps. The other values stay on a
            // single line.
            folder.TextWrapping = TextWrapping.Wrap;
            detailsGrid.Children.Add(folder);

            var dataPacks = new Expander { Padding = new Thickness(0) };
            root.Children.Add(dataPacks);
            Apply(dataPacks, HeaderedContentControl.HeaderProperty, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_DataPacksLabelText).ProvideValue(serviceProvider));
            dataPacks.IsExpanded = true;
            var dataPacksContainer = new EmptyContainer();
            dataPacks.Content = dataPacksContainer;
            // The path is page model, then DataPacks, then Count, and IsZero turns that into the
            // empty flag. With 3 packs the flag is false and the list shows; with 0 packs it is
            // true. If the path cannot resolve, the fallback false treats the section as not
            // empty.
            var dataPacksEmpty = PageBinding(XamlIlHelpers.DataPacks(), XamlIlHelpers.Count());
            dataPacksEmpty.Converter = NumberConverters.IsZero;
            dataPacksEmpty.FallbackValue = false;
            dataPacksContainer.Bind(EmptyContainer.IsEmptyProperty, dataPacksEmpty);
            // The list is capped at 320 pixels, so long pack lists scroll inside the expander
            // instead of stretching the page.
            var dataPacksScroll = new ScrollViewer { MaxHeight = 320 };
            dataPacksContainer.Content = dataPacksScroll;
            var dataPackList = new ItemsControl();
            dataPacksScroll.Content = dataPackList;
            SetResource(dataPackList, Layoutable.MarginProperty, "ExpanderContentMargin");
            var dataPackItems = PageBinding(XamlIlHelpers.DataPacks());
            dataPackItems.FallbackValue = null;
            dataPackList.Bind(ItemsControl.ItemsSourceProperty, dataPackItems);
            // The panel factory runs each time the ItemsControl needs a panel. It casts Build_24's
            // result to Panel, so that method must return one.
            dataPackList.ItemsPanel = new FuncTemplate<Panel>(() => (Panel)Build_24(serviceProvider));
            // Both template arguments are ignored, and every pack gets a fresh control from
            // Build_25. The ItemsControl then sets that control's data context to the pack item.
            dataPackList.ItemTemplate = new FuncDataTemplate<AssetWorldDataPackModel>((_, _) => (Control)Build_25(serviceProvider));

            var players = new Expander();
            root.Children.Add(players);
            Apply(players, HeaderedContentControl.HeaderProperty, new TranslateExtension(LanguageManager.Keys.InstanceFilesPage_PlayersLabelText).ProvideValue(serviceProvider));
            players.IsExpanded = true;
            var playersContainer = new EmptyContainer();
            players.Content = playersContainer;
            // This uses the same count-to-empty pattern as the data packs section, applied to
            // Players.
            var playersEmpty = PageBinding(XamlIlHelpers.Players(), XamlIlHelpers.Count());
            playersEmpty.Converter = NumberConverters.IsZero;
            playersEmpty.FallbackValue = false;
            playersContainer.Bind(EmptyContainer.IsEmptyProperty, playersEmpty);
            var playersGrid = new Grid { RowDefinitions = new RowDefinitions("Auto,*"), RowSpacing = 12 };
            playersContainer.Content = playersGrid;

            var playerTabs = new TabStrip();
            Grid.SetRow(playerTabs, 0);
            playersGrid.Children.Add(playerTabs);
            var playerItems = PageBinding(XamlIlHelpers.Players());
            playerItems.FallbackValue = null;
            playerTabs.Bind(ItemsControl.ItemsSourceProperty, playerItems);
            var selectedPlayer = PageBinding(XamlIlHelpers.SelectedPlayer());
            // Two-way mode writes a clicked tab back to the model's SelectedPlayer, and a change
            // made in the model moves the tab selection.
            selectedPlayer.Mode = BindingMode.TwoWay;
            selectedPlayer.FallbackValue = null;
            playerTabs.Bind(SelectingItemsControl.SelectedItemProperty, selectedPlayer);
            playerTabs.ItemTemplate = new FuncDataTemplate<AssetWorldPlayerModel>((_, _) => (Control)Build_26(serviceProvider));

            var playerDetails = new StackPanel { Spacing = 16 };
            Grid.SetRow(playerDetails, 1);
            playersGrid.Children.Add(playerDetails);
            var statistics = new StackPanel { Spacing = 8 };
            playerDetails.Children.Add(statistics);
            var statisticsTitle = new TextBlock();
            SetResource(statisticsTitle, TextBlock.FontSizeProperty, "MediumFontSize");
            SetResource(statisticsTitle, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            statisticsTitle.Text = "Statistics";
            statistics.Children.Add(statisticsTitle);
            var statisticList = new ItemsControl();
            statistics.Children.Add(statisticList);
            // Statistics is read from the page model, not from the selected tab item. Whatever it
            // holds is shown regardless of which tab the user clicks.
            var statisticItems = PageBinding(XamlIlHelpers.Statistics());
            statisticItems.FallbackValue = null;
            statisticList.Bind(ItemsControl.ItemsSourceProperty, statisticItems);
            statisticList.ItemsPanel = new FuncTemplate<Panel>(() => (Panel)Build_27(serviceProvider));
            statisticList.ItemTemplate = new FuncDataTemplate<AssetWorldPlayerStatEntryModel>((_, _) => (Control)Build_28(serviceProvider));

            return root;
        }

        /// <summary>
        /// Returns a tag whose content is bound to one property of the current item. Version, game
        /// mode and difficulty share this shape.
        /// </summary>
        private static Huskui.Avalonia.Controls.Tag CreateTag(IPropertyInfo content)
        {
            var tag = new Huskui.Avalonia.Controls.Tag();
            tag.Bind(ContentControl.ContentProperty, ItemBinding(content));
            return tag;
        }

        /// <summary>
        /// Places a fixed-text label in column 0 of the given row, using the secondary foreground
        /// so it reads as a caption next to its value.
        /// </summary>
        private static TextBlock CreateLabel(string text, int row)
        {
            var label = new TextBlock();
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            SetResource(label, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Places a text value bound to an item property in column 1 of the given row. The caller
        /// adds it to the grid and may adjust it further, as the folder row does.
        /// </summary>
        private static TextBlock CreateValue(IPropertyInfo property, int row)
        {
            var value = new TextBlock();
            Grid.SetRow(value, row);
            Grid.SetColumn(value, 1);
            value.Bind(TextBlock.TextProperty, ItemBinding(property));
            return value;
        }

        /// <summary>
        /// A one-step path with no explicit source resolves against the target's DataContext. It
        /// reads the property through change notification, so the text updates when the item raises
        /// PropertyChanged.
        /// </summary>
        private static CompiledBindingExtension ItemBinding(IPropertyInfo property) =>
            new(new CompiledBindingPathBuilder()
               .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
               .Build());

        /// <summary>
        /// Ancestor level 0 selects the first InstanceFilesPage found above the target. Each
        /// property is then appended in order, so PageBinding(Players, Count) reads the model's
        /// Players, then that collection's Count. With no properties given, the binding yields the
        /// model itself.
        /// </summary>
        private static CompiledBindingExtension PageBinding(params IPropertyInfo[] properties)
        {
            var builder = new CompiledBindingPathBuilder()
                         .Ancestor(typeof(InstanceFilesPage), 0)
                         .Property(StyledElement.DataContextProperty, PropertyInfoAccessorFactory.CreateAvaloniaPropertyAccessor)
                         .TypeCast<InstanceFilesPageModel>();
            foreach (var property in properties)
                builder = builder.Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor);
            return new CompiledBindingExtension(builder.Build());
        }

        /// <summary>
        /// The resource observable pushes the current value of the key and any later value. A theme
        /// or resource change therefore restyles the target without rebuilding the tree.
        /// </summary>
        private static void SetResource(StyledElement target, AvaloniaProperty property, string key) =>
            target.Bind(property, target.GetResourceObservable(key));

        /// <summary>
        /// Markup extensions can produce either form. A binding is attached so it can keep
        /// updating, while any other object is set once as a local value.
        /// </summary>
        private static void Apply(AvaloniaObject target, AvaloniaProperty property, object value)
        {
            if (value is BindingBase binding)
                target.Bind(property, binding);
            else
                target.SetValue(property, value);
        }
    }
}
