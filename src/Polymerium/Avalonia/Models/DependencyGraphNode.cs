using Avalonia.Media.Imaging;
using CommunityToolkit.Mvvm.ComponentModel;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A project in an instance's dependency graph: one of the instance's packages, or a required
/// dependency the instance lacks (<see cref="IsMissing" />).
/// </summary>
/// <param name="Key">The repository's label and the project's id, "label:id".</param>
/// <param name="Source">The repository's label.</param>
public partial class DependencyGraphNode(string key, string name, string author, ResourceKind? kind, string source, bool isMissing)
    : ObservableObject
{
    public string Key { get; } = key;
    public string Name { get; } = name;
    public string Author { get; } = author;
    public ResourceKind? Kind { get; } = kind;
    public string Source { get; } = source;
    public bool IsMissing { get; } = isMissing;

    [ObservableProperty]
    public partial Bitmap? Thumbnail { get; set; }

    [ObservableProperty]
    public partial bool IsSelected { get; set; }

    [ObservableProperty]
    public partial int DependencyCount { get; set; }

    [ObservableProperty]
    public partial int DependentCount { get; set; }
}

/// <summary>A dependency or dependent of the selected node, as its side panel lists it.</summary>
public record DependencyEntry(string Key, string Name, bool IsMissing, bool IsRequired);
