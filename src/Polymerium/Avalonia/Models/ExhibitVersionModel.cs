using System;
using Humanizer;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>One version of a project as a row of the modpack's toast.</summary>
public class ExhibitVersionModel(ProjectVersionModel version)
{
    public ProjectVersionModel Version => version;
    public string VersionName => version.VersionName;
    public ReleaseType ReleaseType => version.ReleaseType;

    /// <summary>How long ago the version was published (3 weeks ago).</summary>
    public string PublishedAt => version.PublishedAt.Humanize();

    /// <summary>When the version was published, in local time.</summary>
    public DateTimeOffset PublishedAtRaw => version.PublishedAt.ToLocalTime();
}
