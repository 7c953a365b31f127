using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data.Converters;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Markup;
using Polymerium.Abstractions.Helpers;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Controls.Dependency;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.ViewModels.Pages;
using Polymerium.Trident.Repositories;
using Refit;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    public override void OnNavigatedTo(object parameter)
    {
        // Only an InstanceSetupParameter carries a preset; any other parameter leaves the current
        // selection untouched.
        if (parameter is not InstanceSetupParameter paramter) return;
        // Preset is used directly as the combo box index, so it must fall within the setup
        // options' range.
        SetupCb.SelectedIndex = paramter.Preset;
    }

    public override void OnNavigatedFrom()
    {
        // Without this view model there is no state to clear, so leaving the page does nothing.
        if (DataContext is not InstanceSetupPageViewModel context) return;
        context.Reset();
    }

    /// <summary>
    /// Headers and entries share one list but each item type gets its own template, built fresh per
    /// item.
    /// </summary>
    private PackageListItemTemplateSelector CreatePackageListItemTemplateSelector() =>
        new()
        {
            HeaderTemplate =
                new FuncDataTemplate<PackageListItemBase.Header>((_, _) => BuildPackageHeaderContent()),
            EntryTemplate =
                new FuncDataTemplate<PackageListItemBase.Entry>((_, _) => BuildPackageEntryContent())
        };
}
