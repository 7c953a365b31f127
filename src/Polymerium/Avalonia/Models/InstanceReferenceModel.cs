using System;

namespace Polymerium.Avalonia.Models;

/// <summary>The repository modpack an instance follows: the project and the version in use.</summary>
/// <param name="SourceLabel">The repository's label.</param>
/// <param name="SourceUrl">The project's website.</param>
public record InstanceReferenceModel(string Name, Uri? Thumbnail, string Version, string SourceLabel, Uri? SourceUrl);
