using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A package of a recipe as RecipePage shows it: what the recipe keeps of it, and the project the
/// repository describes once it has been fetched (until then the project id stands for its name).
/// </summary>
public class RecipeItemModel(RecipePackage package) : ObservableObject
{
    public RecipePackage Package => package;
    public string Label => package.Label;
    public string ProjectId => package.ProjectId;
    public string? VersionId => package.VersionId;
    public ResourceKind Kind => package.Kind;

    public Project? Project
    {
        get;
        set
        {
            if (!SetProperty(ref field, value)) return;
            OnPropertyChanged(nameof(ProjectName));
            OnPropertyChanged(nameof(Author));
            OnPropertyChanged(nameof(Thumbnail));
        }
    }

    public string ProjectName => Project?.Name ?? package.ProjectId;
    public string? Author => Project?.Author;
    public Uri? Thumbnail => Project?.Thumbnail;

    public string? Note
    {
        get => package.Note;
        set => SetProperty(package.Note, string.IsNullOrWhiteSpace(value) ? null : value, package, (p, v) => p.Note = v);
    }

    public IReadOnlyList<string> Tags
    {
        get => package.Tags;
        set => SetProperty(package.Tags, value.ToList(), package, (p, v) => p.Tags = v);
    }
}
