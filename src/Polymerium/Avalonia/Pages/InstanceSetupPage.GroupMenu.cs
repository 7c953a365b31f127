/*
 * Builds, in code, the context menu for a group on the instance setup page. One method lays out
 * the flyout, with "-" items between sections; a shared helper gives each command item its
 * translated header, its icon, a command looked up on the page's data context, and the item's
 * Group as parameter. Headers come from translation extensions resolved with the caller's service
 * provider. The rename, promote and demote items are hidden or shown through Group.IsCollection or
 * Group.IsRecipe bindings.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Irihi.Lingua.Extensions;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Controls.Subpage
{
    /// <summary>
    /// The relative paths bound here, such as "Group.IsExpanded", assume the menu's data context
    /// exposes a Group property. The provider passed in is used only to resolve the header
    /// translations.
    /// </summary>
    private static MenuFlyout BuildGroupContextFlyout(IServiceProvider services)
    {
        var flyout = new MenuFlyout();

        var expanded = new MenuItem();
        flyout.Items.Add(expanded);
        SetHeader(expanded, new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_GroupExpandedMenuText), services);
        expanded.Icon = CreateIcon(Symbol.ArrowEnterLeft);
        // Two-way, so ticking the item writes back to Group.IsExpanded, and a change made
        // elsewhere updates the tick.
        expanded.Bind(MenuItem.IsCheckedProperty, new Binding("Group.IsExpanded") { Mode = BindingMode.TwoWay });
        expanded.ToggleType = MenuItemToggleType.CheckBox;

        // Avalonia draws a menu item whose header is "-" as a separator line.
        flyout.Items.Add(new MenuItem { Header = "-" });

        flyout.Items.Add(CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_ViewGroupDetailsMenuText),
            Symbol.SlideText, "ViewGroupDetailsCommand"));

        flyout.Items.Add(new MenuItem { Header = "-" });

        flyout.Items.Add(CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_EnableGroupMenuText),
            Symbol.Checkmark, "EnableGroupCommand"));
        flyout.Items.Add(CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_DisableGroupMenuText),
            Symbol.Prohibited, "DisableGroupCommand"));

        flyout.Items.Add(new MenuItem { Header = "-" });

        var rename = CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_RenameCollectionMenuText),
            Symbol.Rename, "RenameCollectionCommand");
        // Rename and promote are shown only when the group is a collection; demote, below, only
        // when it is a recipe.
        rename.Bind(Visual.IsVisibleProperty, new Binding("Group.IsCollection"));
        flyout.Items.Add(rename);

        var promote = CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_PromoteToRecipeMenuText),
            Symbol.DocumentAdd, "PromoteToRecipeCommand");
        promote.Bind(Visual.IsVisibleProperty, new Binding("Group.IsCollection"));
        flyout.Items.Add(promote);

        var demote = CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_DemoteToCollectionMenuText),
            Symbol.Subtract, "DemoteToCollectionCommand");
        demote.Bind(Visual.IsVisibleProperty, new Binding("Group.IsRecipe"));
        flyout.Items.Add(demote);

        flyout.Items.Add(new MenuItem { Header = "-" });

        flyout.Items.Add(CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_LowerGroupPriorityMenuText),
            Symbol.ChevronDown, "LowerGroupPriorityCommand"));
        flyout.Items.Add(CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_RaiseGroupPriorityMenuText),
            Symbol.ChevronUp, "RaiseGroupPriorityCommand"));

        flyout.Items.Add(new MenuItem { Header = "-" });

        flyout.Items.Add(CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_DisbandGroupMenuText),
            Symbol.Stream, "DisbandGroupCommand"));

        var remove = CreateGroupMenuItem(services,
            new TranslateExtension(LanguageManager.Keys.InstanceSetupPage_RemoveGroupMenuText),
            Symbol.Delete, "RemoveGroupCommand");
        // The danger brush is applied only if the resource exists and is an IBrush; otherwise the
        // item keeps the default foreground.
        if (Application.Current?.FindResource("ControlDangerForegroundBrush") is IBrush danger)
            remove.Foreground = danger;
        flyout.Items.Add(remove);

        return flyout;
    }

    private static MenuItem CreateGroupMenuItem(IServiceProvider services, TranslateExtension header, Symbol symbol,
        string command)
    {
        var item = new MenuItem();
        // Menu items sit in the flyout's popup, not the page's visual tree, so the command is
        // found by walking up the logical tree to the InstanceSetupPage and reading its
        // DataContext; a null fallback leaves the item without a command until that ancestor resolves.
        item.Bind(MenuItem.CommandProperty, new Binding($"DataContext.{command}")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(InstanceSetupPage), Tree = TreeType.Logical
            },
            FallbackValue = null
        });
        // Each command receives the Group from the item's own data context, so it acts on the
        // group the menu was opened for.
        item.Bind(MenuItem.CommandParameterProperty, new Binding("Group"));
        SetHeader(item, header, services);
        item.Icon = CreateIcon(symbol);
        return item;
    }

    private static void SetHeader(MenuItem item, TranslateExtension header, IServiceProvider services)
    {
        // Resolving the extension may give either a binding or a plain value. A binding is
        // attached so the header follows its source; any other value is assigned once.
        var value = header.ProvideValue(services);
        if (value is BindingBase binding)
            item.Bind(HeaderedSelectingItemsControl.HeaderProperty, binding);
        else
            item.Header = value;
    }

    private static SymbolIcon CreateIcon(Symbol symbol)
    {
        var icon = new SymbolIcon { Symbol = symbol };
        // The icon takes the font size only when the resource is found and is a double; otherwise
        // SymbolIcon keeps its own default size.
        if (Application.Current?.FindResource("MediumFontSize") is double size)
            icon.FontSize = size;
        return icon;
    }
}
