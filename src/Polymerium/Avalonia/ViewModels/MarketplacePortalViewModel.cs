using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ViewModels;

/// <summary>The marketplace's entry: a search over the repositories' modpacks and the way to their catalogue.</summary>
public partial class MarketplacePortalViewModel(NavigationService navigation)
{
    /// <summary>Opens the modpack catalogue searching for the query.</summary>
    [RelayCommand]
    private void Search(string? query)
    {
        if (string.IsNullOrWhiteSpace(query)) navigation.Navigate("MarketplaceModpacksPage");
        else navigation.Navigate("MarketplaceModpacksPage", query.Trim());
    }

    [RelayCommand]
    private void ViewModpacks() => navigation.Navigate("MarketplaceModpacksPage");
}
