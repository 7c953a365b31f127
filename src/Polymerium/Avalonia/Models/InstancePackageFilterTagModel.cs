using CommunityToolkit.Mvvm.ComponentModel;

namespace Polymerium.Avalonia.Models;

/// <summary>A tag of the instance's packages that the list can be narrowed to.</summary>
/// <param name="Version">What is shown beside the name: how many packages carry the tag.</param>
public partial class InstancePackageFilterTagModel(string name, string version) : ObservableObject
{
    public string Name { get; } = name;
    public string Version { get; } = version;

    [ObservableProperty]
    public partial bool IsSelected { get; set; }
}
