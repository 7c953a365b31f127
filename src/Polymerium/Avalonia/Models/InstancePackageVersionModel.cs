namespace Polymerium.Avalonia.Models;

/// <summary>The version a package of an instance is pinned to.</summary>
public record InstancePackageVersionModel(string Version);
