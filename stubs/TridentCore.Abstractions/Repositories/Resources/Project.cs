// Stands in for the engine's repository project: one project as a remote repository describes it.
using System;
using System.Collections.Generic;

namespace TridentCore.Abstractions.Repositories.Resources;

/// <param name="Label">The repository the project comes from.</param>
/// <param name="Reference">The project's website.</param>
public record Project(
    string Label,
    string ProjectId,
    string Name,
    string Author,
    string Summary,
    Uri? Thumbnail,
    Uri? Reference,
    ResourceKind Kind,
    ulong DownloadCount,
    DateTimeOffset UpdatedAt,
    IReadOnlyList<string> Tags);
