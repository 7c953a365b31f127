/*
 * Builds the menu flyout for a package entry on this page, entirely in code: a toggle for the
 * entry's enabled state, copy entries for project and version fields, a website link, collection
 * actions and removal. BuildPackageContextFlyout adds the items in display order and hands copy
 * entries to CreateCopyItem and icons to CreateMenuIcon. Labels, brushes and font size come from
 * markup extensions evaluated against the given service provider. Entry values bind to the
 * flyout's DataContext, and page commands are reached through CreatePageCommandBinding.
 */
#pragma warning disable CA2007

using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml.MarkupExtensions;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using System;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    /// <summary>
    /// Symbol values are given as integer casts into the FluentIcons Symbol enum, one per menu
    /// action.
    /// </summary>
    private const Symbol ActiveMenuSymbol = (Symbol)276;
    private const Symbol CopyMenuSymbol = (Symbol)102;
    private const Symbol OpenWebsiteMenuSymbol = (Symbol)203;
    private const Symbol MoveToCollectionMenuSymbol = (Symbol)527;
    private const Symbol RemoveFromCollectionMenuSymbol = (Symbol)1842;
    private const Symbol RemoveMenuSymbol = (Symbol)105;

    /// <summary>
    /// The order of the Items.Add calls is the on-screen order. Every binding without a
    /// RelativeSource resolves against the DataContext the flyout inherits when opened.
    /// </summary>
    private static MenuFlyout BuildPackageContextFlyout(IServiceProvider services)
    {
        var flyout = new MenuFlyout();

        var active = new MenuItem();
        flyout.Items.Add(active);
        Assign(active,
               MenuItem.HeaderProperty,
               Translate(services, LanguageManager.Keys.InstanceSetupPage_ActiveMenuText));
        active.Icon = CreateMenuIcon(services, ActiveMenuSymbol);
        // TwoWay makes ticking the check box write straight back to the entry's IsEnabled, so no
        // command is needed for this toggle.
        active.Bind(MenuItem.IsCheckedProperty, new Binding("IsEnabled") { Mode = BindingMode.TwoWay });
        active.ToggleType = MenuItemToggleType.CheckBox;

        // Avalonia renders a MenuItem whose Header is "-" as a separator line.
        flyout.Items.Add(new MenuItem { Header = "-" });

        // Project fields pass false, so these two items stay visible even when no version is
        // present.
        flyout.Items.Add(CreateCopyItem(services,
                                        LanguageManager.Keys.InstanceSetupPage_ProjectNameMenuText,
                                        "Info.ProjectName",
                                        "Project Name",
                                        false));
        flyout.Items.Add(CreateCopyItem(services,
                                        LanguageManager.Keys.InstanceSetupPage_ProjectIdMenuText,
                                        "Info.ProjectId",
                                        "Pid",
                                        false));
        // Version fields pass true, so these items are hidden unless Version passes the type check
        // in CreateCopyItem.
        flyout.Items.Add(CreateCopyItem(services,
                                        LanguageManager.Keys.InstanceSetupPage_VersionNameMenuText,
                                        "Version.Name",
                                        "Version Name",
                                        true));
        flyout.Items.Add(CreateCopyItem(services,
                                        LanguageManager.Keys.InstanceSetupPage_VersionIdMenuText,
                                        "Version.Id",
                                        "Vid",
                                        true));

        flyout.Items.Add(new MenuItem { Header = "-" });

        var openWebsite = new MenuItem();
        flyout.Items.Add(openWebsite);
        openWebsite.Command = InternalCommands.OpenUriCommand;
        // With a null fallback, an entry without a resolvable Info.Reference hands the command a
        // null parameter.
        openWebsite.Bind(MenuItem.CommandParameterProperty, new Binding("Info.Reference") { FallbackValue = null });
        Assign(openWebsite,
               MenuItem.HeaderProperty,
               Translate(services, LanguageManager.Keys.InstanceSetupPage_OpenWebsiteMenuText));
        openWebsite.Icon = CreateMenuIcon(services, OpenWebsiteMenuSymbol);

        var moveToCollection = new MenuItem();
        flyout.Items.Add(moveToCollection);
        // Visibility follows the entry's own flag, so at most the applicable collection actions
        // appear.
        moveToCollection.Bind(MenuItem.IsVisibleProperty, new Binding("CanMoveToCollection"));
        moveToCollection.Bind(MenuItem.CommandProperty, CreatePageCommandBinding("MoveToCollectionCommand"));
        // An empty Binding passes the whole DataContext, the entry itself, to the page command.
        moveToCollection.Bind(MenuItem.CommandParameterProperty, new Binding());
        Assign(moveToCollection,
               MenuItem.HeaderProperty,
               Translate(services, LanguageManager.Keys.InstanceSetupPage_MoveToCollectionMenuText));
        moveToCollection.Icon = CreateMenuIcon(services, MoveToCollectionMenuSymbol);

        var removeFromCollection = new MenuItem();
        flyout.Items.Add(removeFromCollection);
        removeFromCollection.Bind(MenuItem.IsVisibleProperty, new Binding("CanRemoveFromCollection"));
        removeFromCollection.Bind(MenuItem.CommandProperty,
                                  CreatePageCommandBinding("RemoveFromCollectionCommand"));
        removeFromCollection.Bind(MenuItem.CommandParameterProperty, new Binding());
        Assign(removeFromCollection,
               MenuItem.HeaderProperty,
               Translate(services, LanguageManager.Keys.InstanceSetupPage_RemoveFromCollectionMenuText));
        removeFromCollection.Icon = CreateMenuIcon(services, RemoveFromCollectionMenuSymbol);

        flyout.Items.Add(new MenuItem { Header = "-" });

        var remove = new MenuItem();
        flyout.Items.Add(remove);
        // Unlike the collection items, removal stays visible and is disabled when IsRemovable is
        // false.
        remove.Bind(MenuItem.IsEnabledProperty, new Binding("IsRemovable"));
        remove.Bind(MenuItem.CommandProperty, CreatePageCommandBinding("RemovePackageCommand"));
        remove.Bind(MenuItem.CommandParameterProperty, new Binding());
        // Foreground uses a resource distinct from other items, marking this as the destructive
        // action.
        Assign(remove, MenuItem.ForegroundProperty, FindStaticResource(services, "ControlDangerForegroundBrush"));
        Assign(remove,
               MenuItem.HeaderProperty,
               Translate(services, LanguageManager.Keys.InstanceSetupPage_RemoveMenuText));
        remove.Icon = CreateMenuIcon(services, RemoveMenuSymbol);

        return flyout;
    }

    /// <summary>
    /// Every copy item binds both its command parameter and its second text line to the same path
    /// and fallback, so the text shown is what gets copied. For example, if Info.ProjectId cannot
    /// be resolved, the item shows "Pid" and copying yields "Pid".
    /// </summary>
    private static MenuItem CreateCopyItem(IServiceProvider services,
                                           string labelKey,
                                           string path,
                                           string fallback,
                                           bool requiresVersion)
    {
        var item = new MenuItem();
        // ObjectConverters.Is receives InstancePackageVersionModel as its parameter. FallbackValue
        // false hides the item when the Version path cannot be resolved.
        if (requiresVersion)
            item.Bind(MenuItem.IsVisibleProperty,
                      new Binding("Version")
                      {
                          Converter = ObjectConverters.Is,
                          ConverterParameter = typeof(InstancePackageVersionModel),
                          FallbackValue = false
                      });
        item.Command = InternalCommands.CopyToClipboardCommand;
        item.Bind(MenuItem.CommandParameterProperty, new Binding(path) { FallbackValue = fallback });
        item.Icon = CreateMenuIcon(services, CopyMenuSymbol);

        // The header is a two-line stack: a translated label, then the bound value in a secondary
        // brush.
        var header = new StackPanel();
        item.Header = header;

        var label = new TextBlock();
        header.Children.Add(label);
        Assign(label, TextBlock.TextProperty, Translate(services, labelKey));

        var value = new TextBlock();
        header.Children.Add(value);
        Assign(value, TextBlock.ForegroundProperty, FindStaticResource(services, "ControlSecondaryForegroundBrush"));
        // Same path and fallback as the CommandParameter binding; changing one without the other
        // makes the display disagree with the clipboard.
        value.Bind(TextBlock.TextProperty, new Binding(path) { FallbackValue = fallback });

        return item;
    }

    /// <summary>
    /// The flyout's DataContext is the row, so page commands are reached through the ancestor
    /// InstanceSetupPage's DataContext. The flyout's popup is not in the page's visual tree, so
    /// the search walks the logical tree, which leads from the popup to the row it was opened on.
    /// FallbackValue null leaves the item without a command when no such ancestor or command exists.
    /// </summary>
    private static Binding CreatePageCommandBinding(string commandName) =>
        new($"DataContext.{commandName}")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(InstanceSetupPage), Tree = TreeType.Logical
            },
            FallbackValue = null
        };

    /// <summary>
    /// Font size is applied only when the MediumFontSize resource resolves to a double; otherwise
    /// the icon keeps its default size.
    /// </summary>
    private static SymbolIcon CreateMenuIcon(IServiceProvider services, Symbol symbol)
    {
        var icon = new SymbolIcon { Symbol = symbol };
        if (FindStaticResource(services, "MediumFontSize") is double size)
            icon.FontSize = size;
        return icon;
    }

    /// <summary>
    /// Evaluates the TranslateExtension against the service provider, so the result depends on the
    /// context that provider supplies.
    /// </summary>
    private static object? Translate(IServiceProvider services, string key) =>
        new TranslateExtension(key).ProvideValue(services);

    /// <summary>
    /// Evaluating a StaticResourceExtension against the service provider resolves the key once, at
    /// build time, rather than through a live resource binding.
    /// </summary>
    private static object? FindStaticResource(IServiceProvider services, string key) =>
        new StaticResourceExtension(key).ProvideValue(services);
}
