namespace Polymerium.Avalonia.Models;

/// <summary>The version a package of an instance is pinned to: its id and its name.</summary>
public record InstancePackageVersionModel(string Id, string Name)
{
    /// <summary>The text a card shows for the version.</summary>
    public string Version => Name;
}
