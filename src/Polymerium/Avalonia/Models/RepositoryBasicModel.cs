using System.Collections.Generic;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>A remote repository and what it offers to filter by.</summary>
/// <param name="Label">The name requests use for the repository.</param>
public record RepositoryBasicModel(
    string Label,
    string DisplayName,
    IReadOnlyList<ResourceKind> Kinds,
    IReadOnlyList<string> Versions,
    IReadOnlyList<LoaderBasicModel> Loaders);
