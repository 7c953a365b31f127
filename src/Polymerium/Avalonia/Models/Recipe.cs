using System;
using System.Collections.Generic;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>A recipe as kept in recipes/&lt;key&gt;.json: a named, described list of packages to reuse.</summary>
public class Recipe
{
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public List<RecipePackage> Items { get; set; } = [];
    public DateTimeOffset CreatedAt { get; set; }
}

/// <summary>A package of a recipe: a project of a repository, with the user's note and tags.</summary>
public class RecipePackage
{
    public string Label { get; set; } = string.Empty;
    public string ProjectId { get; set; } = string.Empty;

    /// <summary>The version to use; null picks the newest that fits the instance.</summary>
    public string? VersionId { get; set; }

    public ResourceKind Kind { get; set; }
    public string? Note { get; set; }
    public List<string> Tags { get; set; } = [];
}
