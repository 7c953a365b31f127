/*
 * Builds, in code, the header row for one package group on the instance setup page. A skeleton
 * wraps a two-column grid: a wide button holding an expand indicator and the group's info, and a
 * narrow button beside it. Data bindings read Group.IsExpanded, Group.IsLoaded and Group.Info from
 * the item, while commands come from the page's own DataContext through PageCommand.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Styling;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    /// <summary>
    /// Header items carry the group as DataContext, so page commands are reached by walking up to
    /// the enclosing InstanceSetupPage and binding into its DataContext; with no such ancestor the
    /// command resolves to null.
    /// </summary>
    private static Binding PageCommand(string command) =>
        new($"DataContext.{command}")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(InstanceSetupPage)
            },
            FallbackValue = null
        };

    private Control BuildGroupHeader()
    {
        var indicator = new SwitchContainer { TargetType = typeof(bool) };
        Grid.SetColumn(indicator, 0);
        // One-way because the indicator only reflects expansion; toggling goes through
        // ToggleGroupCommand on the header button.
        indicator.Bind(SwitchContainer.ValueProperty, new Binding("Group.IsExpanded") { Mode = BindingMode.OneWay });
        // Cases match on the bool rendered as the strings "True" and "False".
        indicator.Cases.Add(new SwitchCase { Value = "True", Content = new SymbolIcon { Symbol = (Symbol)83 } });
        indicator.Cases.Add(new SwitchCase { Value = "False", Content = new SymbolIcon { Symbol = (Symbol)85 } });

        var failedTitle = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        // ProvideValue runs without a service provider and may yield either a binding or a plain
        // string, so both outcomes are handled below.
        var failedText = new TranslateExtension(LanguageManager.Keys.InstancePackageButton_LoadFailedTitleText)
            .ProvideValue(null!);
        if (failedText is BindingBase failedBinding)
            failedTitle.Bind(TextBlock.TextProperty, failedBinding);
        else
            failedTitle.Text = failedText as string;

        var failedPanel = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Orientation = Orientation.Horizontal,
            Spacing = 6
        };
        failedPanel.Children.Add(failedTitle);
        failedPanel.Children.Add(new SymbolIcon { Symbol = (Symbol)430 });

        var failedSkeleton = new SkeletonContainer { Content = failedPanel };
        // The radius is applied only when the resource resolves to a CornerRadius.
        if (this.FindResource("SmallCornerRadius") is CornerRadius radius)
            failedSkeleton.CornerRadius = radius;
        // The leading ! negates IsLoaded, so loading is on while the group is not loaded.
        failedSkeleton.Bind(SkeletonContainer.IsLoadingProperty, new Binding("!Group.IsLoaded"));

        // Info content comes from BuildGroupInfo for a GroupInfoModelBase source, with the
        // load-failed skeleton handed over as the placeholder.
        var info = new PlaceholderContainer
        {
            SourceTemplate = new FuncDataTemplate<GroupInfoModelBase>((_, _) => BuildGroupInfo()),
            Placeholder = failedSkeleton
        };
        Grid.SetColumn(info, 1);
        info.Bind(PlaceholderContainer.SourceProperty, new Binding("Group.Info"));

        var headerGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 8 };
        headerGrid.Children.Add(indicator);
        headerGrid.Children.Add(info);

        var header = new Button
        {
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            Padding = new Thickness(12, 8, 12, 8),
            Theme = this.FindResource("GhostButtonTheme") as ControlTheme,
            ContextFlyout = this.FindResource("GroupHeaderContextFlyout") as FlyoutBase,
            Content = headerGrid
        };
        Grid.SetColumn(header, 0);
        // The whole header button is the drag surface's item, carrying the Group itself.
        header.Bind(InstanceSetupDragSurface.DragItemProperty, new Binding("Group"));
        header.Bind(Button.CommandProperty, PageCommand("ToggleGroupCommand"));
        header.Bind(Button.CommandParameterProperty, new Binding("Group"));

        var action = new Button
        {
            Padding = new Thickness(12, 8, 12, 8),
            Theme = this.FindResource("GhostButtonTheme") as ControlTheme,
            Content = new SymbolIcon { Symbol = (Symbol)162 }
        };
        Grid.SetColumn(action, 1);
        action.Bind(Button.CommandProperty, PageCommand("ViewGroupCommand"));
        action.Bind(Button.CommandParameterProperty, new Binding("Group"));

        var rowGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto"), ColumnSpacing = 4 };
        rowGrid.Children.Add(header);
        rowGrid.Children.Add(action);

        // This outer skeleton spans the whole row, including the action button.
        var root = new SkeletonContainer { Content = rowGrid };
        root.Bind(SkeletonContainer.IsLoadingProperty, new Binding("!Group.IsLoaded"));
        return root;
    }
}
