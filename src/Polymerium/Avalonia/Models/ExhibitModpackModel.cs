using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A modpack of the marketplace as its toast shows it: the search result, the repository's name,
/// its versions once fetched (newest first) and what the toast's buttons do.
/// </summary>
public partial class ExhibitModpackModel(ExhibitModel exhibit, string repositoryName) : ObservableObject
{
    public ExhibitModel Exhibit => exhibit;
    public string Name => exhibit.ProjectName;
    public string Summary => exhibit.Summary;
    public string Author => exhibit.Author;
    public string RepositoryName => repositoryName;
    public string Downloads => exhibit.Downloads;
    public ulong DownloadCount => exhibit.DownloadCount;
    public string LastUpdate => exhibit.UpdatedAt;
    public DateTimeOffset LastUpdateRaw => exhibit.UpdatedAtRaw;

    /// <summary>The repositories report no ratings, so there is none to show.</summary>
    public string? Rating => null;

    /// <inheritdoc cref="Rating" />
    public string? Ratings => null;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ReleaseType), nameof(Display))]
    public partial IReadOnlyList<ExhibitVersionModel> Versions { get; set; } = [];

    /// <summary>The version Install installs.</summary>
    [ObservableProperty]
    public partial ExhibitVersionModel? SelectedVersion { get; set; }

    /// <summary>The newest version's release type, once the versions are fetched.</summary>
    public ReleaseType? ReleaseType => Versions.FirstOrDefault()?.ReleaseType;

    /// <summary>The newest version's name, once the versions are fetched.</summary>
    public string? Display => Versions.FirstOrDefault()?.VersionName;

    public required ICommand InstallCommand { get; init; }

    /// <summary>Toggles <see cref="ExhibitModel.IsFavorite" /> of <see cref="Exhibit" />, its parameter.</summary>
    public required ICommand FavoriteCommand { get; init; }

    /// <summary>Opens the website of <see cref="Exhibit" />, its parameter.</summary>
    public required ICommand OpenWebsiteCommand { get; init; }
}
