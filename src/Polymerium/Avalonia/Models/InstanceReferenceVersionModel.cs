using System;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>A version of the instance's modpack as the version picker lists it.</summary>
public record InstanceReferenceVersionModel(string VersionId, string Display, ReleaseType ReleaseType, DateTimeOffset Published, bool IsCurrent)
{
    public string PublishedAt => Published.ToLocalTime().ToString("d");
}
