using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>One project among a repository's search results.</summary>
public class ExhibitModel(Project project) : ObservableObject
{
    public string Label => project.Label;
    public string ProjectId => project.ProjectId;
    public string ProjectName => project.Name;
    public string Author => project.Author;
    public string Summary => project.Summary;
    public Uri? Thumbnail => project.Thumbnail;

    /// <summary>The project's website.</summary>
    public Uri? Reference => project.Reference;

    public ResourceKind Kind => project.Kind;
    public ulong DownloadCount => project.DownloadCount;
    public DateTimeOffset UpdatedAt => project.UpdatedAt;
    public IReadOnlyList<string> Tags => project.Tags;

    public bool IsFavorite
    {
        get;
        set => SetProperty(ref field, value);
    }
}
