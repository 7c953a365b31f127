using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A group of the instance's package list: the modpack's packages, or a collection of the user's
/// (its <see cref="Name" /> the packages' Collection), with the entries it holds.
/// </summary>
public partial class InstancePackageGroupModel(string name, bool isCollection) : ObservableObject
{
    public string Name { get; } = name;
    public bool IsCollection { get; } = isCollection;
    public bool IsRecipe => false;

    public ObservableCollection<PackageListItemBase.Entry> Packages { get; } = [];

    [ObservableProperty]
    public partial int Count { get; set; }

    [ObservableProperty]
    public partial bool IsExpanded { get; set; } = true;

    [ObservableProperty]
    public partial bool IsLoaded { get; set; }

    [ObservableProperty]
    public partial GroupInfoModelBase? Info { get; set; }
}
