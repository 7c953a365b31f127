using CommunityToolkit.Mvvm.ComponentModel;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A package of an instance as its card (InstancePackageButton) shows it: the fetched info once it
/// has loaded (null until then, or when loading failed) and whether the card takes input.
/// </summary>
public partial class InstancePackageModel : ObservableObject
{
    [ObservableProperty]
    public partial object? Info { get; set; }

    [ObservableProperty]
    public partial bool IsEnabled { get; set; } = true;
}
