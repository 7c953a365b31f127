using System;
using System.Collections.Generic;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>One version of a repository project, with the file that holds it.</summary>
/// <param name="Download">Where the file is fetched from.</param>
public record ProjectVersionModel(
    string Label,
    string ProjectId,
    string VersionId,
    string VersionName,
    ReleaseType ReleaseType,
    IReadOnlyList<string> GameVersions,
    IReadOnlyList<string> Loaders,
    DateTimeOffset PublishedAt,
    IReadOnlyList<ProjectDependencyModel> Dependencies,
    string FileName,
    long FileSize,
    string FileSha1,
    Uri Download);
