namespace Polymerium.Avalonia.Models;

/// <summary>A package of an instance that takes whichever version fits (shown as the auto tag).</summary>
public record InstancePackageUnspecifiedVersionModel;
