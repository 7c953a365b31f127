/*
 * Connects the explorer page's navigation and load lifecycle to its view model, and builds in code
 * the item and panel templates the page uses. When the page is navigated to, it refreshes a view
 * model that holds a profile; otherwise it returns to the landing page. While loaded, it listens
 * for the model's load-failure event. It answers that event by going back and showing a warning
 * with the failure text. Package templates build buttons that reach the page's view model command
 * through an ancestor lookup, and text templates fill a TextBlock by binding or by plain
 * assignment.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Reactive;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Converters;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Services;
using NavigationEventArgs = Huskui.Avalonia.Controls.NavigationEventArgs;

namespace Polymerium.Avalonia.Pages;

public partial class ExplorerPage : ScopedPage
{
    protected override async Task OnNavigatedToAsync(NavigationEventArgs e)
    {
        // A null parameter becomes a placeholder key so the lookup below still runs and finds
        // nothing, taking the missing-entry path.
        var key = e.Parameter?.ToString() ?? "@dead-code";

        // No instance with that key means nothing to show: warn, go back to the dashboard and skip
        // loading the view model.
        if (DataContext is not ExplorerPageModel { Profile: not null } vm)
        {
            Trace.TraceWarning("[Explorer] {0} {1}", "No instance with key", key);
            _ = NavigationService.TryBackTo(typeof(LandingPage));
            return;
        }

        // This is reached only when the view model has a profile, and the returned task finishes
        // only after the refresh completes.
        await vm.RefreshAsync();
    }

    private void OnProjectLoadFailed(object? sender, EventArgs e)
    {
        // The back navigation is not awaited. The message is the model's LoadFailure when the
        // sender is the page model, and an empty string otherwise.
        _ = NavigationService.TryBackTo(typeof(LandingPage));
        Notification.PopMessage(LanguageManager.Instance.ExplorerPage_LoadProjectInformationDangerNotificationTitle.Current(),
            (sender as ExplorerPageModel)?.LoadFailure ?? string.Empty, GrowlLevel.Warning);
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        // Handlers are added here and removed on unload, so repeated load cycles don't stack
        // handlers, provided DataContext is the same model both times.
        if (DataContext is ExplorerPageModel vm) vm.LoadFailed += OnProjectLoadFailed;
        base.OnLoaded(e);
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        if (DataContext is ExplorerPageModel vm) vm.LoadFailed -= OnProjectLoadFailed;
        base.OnUnloaded(e);
    }

    private IDataTemplate CreatePendingPackageTemplate() =>
        new FuncDataTemplate<ExhibitModel>((_, _) =>
            SetupPackageButton(new ExhibitPendingPackageButton(), "ExhibitPendingPackageButtonFlyout"));

    private IDataTemplate CreatePackageTemplate() =>
        new FuncDataTemplate<object>((_, _) =>
            SetupPackageButton(new ExhibitPackageButton(), "ExhibitPackageButtonFlyout"));

    private Button SetupPackageButton(Button button, string flyoutKey)
    {
        // The item's own data context is the package, so the command is found by walking up to the
        // ExplorerPage and reading its DataContext. The null fallback leaves the button without a
        // command when no such ancestor exists.
        button.Bind(Button.CommandProperty,
                    new Binding("DataContext.ViewPackageCommand")
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                        {
                            AncestorType = typeof(ExplorerPage)
                        },
                        FallbackValue = null
                    });
        // An empty binding passes the item itself as the command parameter.
        button.Bind(Button.CommandParameterProperty, new Binding());
        // A missing resource, or one that isn't a FlyoutBase, leaves the context flyout null.
        button.ContextFlyout = this.FindResource(flyoutKey) as FlyoutBase;
        return button;
    }

    private IDataTemplate CreateSymbolTemplate() =>
        new FuncDataTemplate<Symbol>((_, _) =>
        {
            var icon = new SymbolIcon();
            // The size is set only when the resource resolves to a double; otherwise the icon
            // keeps its default size.
            if (this.FindResource("MediumFontSize") is double size)
                icon.FontSize = size;
            icon.Bind(SymbolIcon.SymbolProperty, new Binding());
            return icon;
        });

    private static ITemplate<Panel?> CreateStackPanelTemplate() =>
        new FuncTemplate<Panel?>(() => new StackPanel { Spacing = 8d });

    /// <summary>
    /// Rows and columns both use 8 units of spacing, matching the stack panel template.
    /// </summary>
    private static ITemplate<Panel?> CreateWrapPanelTemplate() =>
        new FuncTemplate<Panel?>(() => new Huskui.Avalonia.Controls.FlexWrapPanel
        {
            ColumnSpacing = 8d,
            RowSpacing = 8d
        });

    private static IDataTemplate CreateLocalizedKeyTemplate() =>
        new FuncDataTemplate<object>((_, _) =>
        {
            var text = new TextBlock();
            // The extension may yield either a binding or a plain value, and ApplyText handles
            // both.
            ApplyText(text, new LocalizedKeyExtension(new Binding()).ProvideValue(null!));
            return text;
        });

    private static IDataTemplate CreateLocalizedEnumTemplate() =>
        new FuncDataTemplate<object>((_, _) =>
        {
            var text = new TextBlock();
            ApplyText(text, new LocalizedEnumExtension(new Binding()).ProvideValue(null!));
            return text;
        });

    private static IDataTemplate CreateNameTemplate() =>
        new FuncDataTemplate<object>((_, _) =>
        {
            var text = new TextBlock();
            text.Bind(TextBlock.TextProperty, new Binding("DisplayName"));
            return text;
        });

    private static void ApplyText(TextBlock text, object? value)
    {
        // A binding keeps the text following its source, while any other value is set once through
        // ToString, with null clearing the text.
        if (value is BindingBase binding)
            text.Bind(TextBlock.TextProperty, binding);
        else
            text.Text = value?.ToString();
    }
}
