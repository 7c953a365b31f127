/*
 * Builds, in code, the context menu for an entry on the explorer page. BuildEntryMenuFlyout adds
 * items in a fixed order: a favorite toggle, four copy items, a website link and a remove action,
 * with "-" headers (which Avalonia draws as separators) between the groups. Each item's
 * DataContext is the entry, so plain bindings read entry properties, while page commands are
 * reached through an ancestor binding. The helpers resolve translations, resources and icons
 * through the passed service provider, and SetOrBind applies each result as either a binding or a
 * plain value.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;
using FluentIcons.Avalonia.Markup;
using FluentIcons.Common;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Pages;

public partial class ExplorerPage : ScopedPage
{
    /// <summary>
    /// Builds a new flyout on each call. It is static, so translations and resources are resolved
    /// through the given serviceProvider rather than through the page instance.
    /// </summary>
    private static MenuFlyout BuildEntryMenuFlyout(IServiceProvider serviceProvider)
    {
        var flyout = new MenuFlyout();

        var favoriteItem = new MenuItem();
        flyout.Items.Add(favoriteItem);
        // The command lives on the page's model, while the empty Binding on the next line passes
        // the entry itself (the item's DataContext) as the parameter.
        favoriteItem.Bind(MenuItem.CommandProperty, CreatePageModelBinding("FavoriteCommand"));
        favoriteItem.Bind(MenuItem.CommandParameterProperty, new Binding());
        // The translation's ProvideValue result may be a binding or a plain value, so it goes
        // through SetOrBind instead of being assigned to Header directly.
        SetOrBind(favoriteItem,
                  HeaderedSelectingItemsControl.HeaderProperty,
                  new TranslateExtension(LanguageManager.Keys.ExplorerPage_FavoriteMenuText)
                     .ProvideValue(serviceProvider));
        favoriteItem.Icon = CreateMenuIcon(Symbol.Star, serviceProvider);
        // OneWay makes the check mark only reflect IsFavorite. A click runs FavoriteCommand and
        // does not write the flag back to the entry.
        favoriteItem.Bind(MenuItem.IsCheckedProperty, new Binding("IsFavorite") { Mode = BindingMode.OneWay });
        favoriteItem.ToggleType = MenuItemToggleType.CheckBox;

        flyout.Items.Add(new MenuItem { Header = "-" });

        // For example, when ProjectName cannot be resolved, this item both shows and copies the
        // text "Project Name".
        flyout.Items.Add(CreateCopyItem(new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_ProjectNameMenuText)
                                           .ProvideValue(serviceProvider),
                                        "ProjectName",
                                        "Project Name",
                                        serviceProvider));
        flyout.Items.Add(CreateCopyItem(new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_ProjectIdMenuText)
                                           .ProvideValue(serviceProvider),
                                        "ProjectId",
                                        "Pid",
                                        serviceProvider));
        flyout.Items.Add(CreateCopyItem(new TranslateExtension(LanguageManager.Keys.ExplorerPage_RepositoryMenuText)
                                           .ProvideValue(serviceProvider),
                                        "Label",
                                        "Repository",
                                        serviceProvider));
        flyout.Items.Add(CreateCopyItem(new TranslateExtension(LanguageManager.Keys.ExplorerPage_NamespaceMenuText)
                                           .ProvideValue(serviceProvider),
                                        "Namespace",
                                        "Namespace",
                                        serviceProvider));

        flyout.Items.Add(new MenuItem { Header = "-" });

        var websiteItem = new MenuItem();
        flyout.Items.Add(websiteItem);
        websiteItem.Command = InternalCommands.OpenUriCommand;
        // When Reference cannot be resolved, OpenUriCommand receives null as its parameter.
        websiteItem.Bind(MenuItem.CommandParameterProperty, new Binding("Reference") { FallbackValue = null });
        SetOrBind(websiteItem,
                  HeaderedSelectingItemsControl.HeaderProperty,
                  new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_OpenWebsiteMenuText)
                     .ProvideValue(serviceProvider));
        websiteItem.Icon = CreateMenuIcon(Symbol.Globe, serviceProvider);

        flyout.Items.Add(new MenuItem { Header = "-" });

        var removeItem = new MenuItem();
        flyout.Items.Add(removeItem);
        // Uses the same pattern as the favorite item: the command comes from the page model and
        // the entry is the parameter.
        removeItem.Bind(MenuItem.CommandProperty, CreatePageModelBinding("RemoveFromPendingCommand"));
        removeItem.Bind(MenuItem.CommandParameterProperty, new Binding());
        SetOrBind(removeItem,
                  HeaderedSelectingItemsControl.HeaderProperty,
                  new TranslateExtension(LanguageManager.Keys.ExplorerPage_RemoveFromPendingMenuText)
                     .ProvideValue(serviceProvider));
        removeItem.Icon = CreateMenuIcon(Symbol.Delete, serviceProvider);

        return flyout;
    }

    /// <summary>
    /// The path and fallback feed both the copied parameter and the displayed value, so the text
    /// shown is the text that gets copied.
    /// </summary>
    private static MenuItem CreateCopyItem(object? title, string path, string fallback, IServiceProvider serviceProvider)
    {
        var item = new MenuItem { Command = InternalCommands.CopyToClipboardCommand };
        item.Bind(MenuItem.CommandParameterProperty, new Binding(path) { FallbackValue = fallback });
        item.Icon = CreateMenuIcon(Symbol.Copy, serviceProvider);

        var titleBlock = new TextBlock();
        SetOrBind(titleBlock, TextBlock.TextProperty, title);

        var valueBlock = new TextBlock();
        // Gives the value line the secondary foreground brush so it reads as subordinate to the
        // title line above it.
        SetOrBind(valueBlock,
                  TextBlock.ForegroundProperty,
                  new StaticResourceExtension("ControlSecondaryForegroundBrush").ProvideValue(serviceProvider));
        valueBlock.Bind(TextBlock.TextProperty, new Binding(path) { FallbackValue = fallback });

        var panel = new StackPanel();
        panel.Children.Add(titleBlock);
        panel.Children.Add(valueBlock);
        // A StackPanel header shows the title and the value on two stacked lines.
        item.Header = panel;

        return item;
    }

    private static Binding CreatePageModelBinding(string commandName) =>
        new($"DataContext.{commandName}")
        {
            // The flyout's popup is a visual root of its own; only the logical tree leads back to the page.
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(ExplorerPage), Tree = TreeType.Logical
            },
            FallbackValue = null
        };

    /// <summary>
    /// Sizes every menu icon from the shared MediumFontSize resource so that all icons in the menu
    /// match.
    /// </summary>
    private static object CreateMenuIcon(Symbol symbol, IServiceProvider serviceProvider) =>
        new SymbolIconExtension
        {
            Symbol = symbol,
            FontSize = (double?)new StaticResourceExtension("MediumFontSize").ProvideValue(serviceProvider)
        }.ProvideValue(serviceProvider);

    /// <summary>
    /// Binding results go through Bind so they keep updating. Any other value, including null, is
    /// set once as a local value.
    /// </summary>
    private static void SetOrBind(AvaloniaObject target, AvaloniaProperty property, object? value)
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
