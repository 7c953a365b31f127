using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using Humanizer;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>One project among a repository's search results.</summary>
public class ExhibitModel(Project project) : ObservableObject
{
    public string Label => project.Label;
    public string ProjectId => project.ProjectId;
    public string ProjectName => project.Name;
    public string Author => project.Author;

    /// <summary>The account the project is published under in its repository: its author.</summary>
    public string Namespace => project.Author;

    public string Summary => project.Summary;
    public Uri? Thumbnail => project.Thumbnail;

    /// <summary>The project's website.</summary>
    public Uri? Reference => project.Reference;

    public ResourceKind Kind => project.Kind;
    public ulong DownloadCount => project.DownloadCount;

    /// <summary>The download count in short form (48.2k).</summary>
    public string Downloads => ((double)project.DownloadCount).ToMetric(decimals: 1);

    /// <summary>How long ago the project was last updated (2 months ago).</summary>
    public string UpdatedAt => project.UpdatedAt.Humanize();

    /// <summary>When the project was last updated, in local time.</summary>
    public DateTimeOffset UpdatedAtRaw => project.UpdatedAt.ToLocalTime();

    public IReadOnlyList<string> Tags => project.Tags;

    public bool IsFavorite
    {
        get;
        set => SetProperty(ref field, value);
    }

    /// <summary>What is happening to the project in the instance it is shown for; null for nothing.</summary>
    public ExhibitState? State
    {
        get;
        set => SetProperty(ref field, value);
    }
}
