using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Media.Imaging;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentIcons.Common;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.Toasts;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.PageModels;

/// <summary>Where the pending changes go: the command that applies them, its icon and its text key.</summary>
public record ExplorerTargetModel(ICommand Command, Symbol Icon, string Header);

/// <summary>
/// The packages (mods, resource packs, shader packs, data packs) of the repositories, browsed for
/// one instance: searched by kind, repository and text, limited to the instance's game version and
/// loader while the filter is on, a page at a time as the list is scrolled. Packages chosen to be
/// added, changed in version or removed wait in the pending lists until Apply writes them to the
/// instance's profile or Dismiss forgets them.
/// </summary>
public partial class ExplorerPageModel : ObservableObject
{
    /// <summary>The kinds of package an instance holds; modpacks and worlds are not among them.</summary>
    private static readonly ResourceKind[] PackageKinds =
        [ResourceKind.Mod, ResourceKind.ResourcePack, ResourceKind.ShaderPack, ResourceKind.DataPack];

    private readonly string _key;
    private readonly InstanceStore _store;
    private readonly RepositoryClient _client;
    private readonly ConfigurationService _configuration;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;

    /// <summary>The version each pending project is to have (null: the newest that fits), by "label/projectId".</summary>
    private readonly Dictionary<string, string?> _pendingVersions = [];

    /// <summary>Set while several filters change at once, so that they make one search.</summary>
    private bool _isResetting;

    /// <param name="key">The instance's key.</param>
    public ExplorerPageModel(string key, InstanceStore store, RepositoryClient client, ConfigurationService configuration,
        OverlayService overlay, NotificationService notification)
    {
        (_key, _store, _client, _configuration, _overlay, _notification) = (key, store, client, configuration, overlay, notification);
        if (store.Contains(key))
        {
            var basic = store.BasicOf(key);
            Profile = store[key];
            Title = basic.Name;
            FilterKind = basic.LoaderLabel;
            if (basic.Thumbnail is { } thumbnail && File.Exists(thumbnail))
            {
                try
                {
                    BackgroundImage = new Bitmap(thumbnail);
                }
                catch (Exception)
                {
                    // Without its image the header is shown plain.
                }
            }
        }
        else Title = key;

        SelectedTarget = new ExplorerTargetModel(ApplyCommand, Symbol.Checkmark, LanguageManager.Keys.InstanceWorkspacePage_ApplyButtonText);
        Targets = [SelectedTarget];
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>The instance, or null when no instance has the key the page was opened with.</summary>
    public InstanceProfile? Profile { get; }

    public string Title { get; }

    /// <summary>The instance's thumbnail, behind the header.</summary>
    public Bitmap? BackgroundImage { get; }

    /// <summary>Why the repositories could not be listed, when <see cref="LoadFailed" /> is raised.</summary>
    public string? LoadFailure { get; private set; }

    /// <summary>Raised when the repositories cannot be listed, so the page has nothing to show.</summary>
    public event EventHandler? LoadFailed;

    [ObservableProperty]
    public partial string QueryText { get; set; } = string.Empty;

    public bool IsFilterAvailable => Profile is not null;

    /// <summary>Limits the results to what fits the instance's game version and loader.</summary>
    [ObservableProperty]
    public partial bool IsFilterEnabled { get; set; } = true;

    public string? FilterVersion => Profile?.Version;

    /// <summary>The instance's loader as a text key (its id, or the unmodified game's key).</summary>
    public string? FilterKind { get; }

    /// <summary>The repositories, each with the package kinds it offers.</summary>
    public ObservableCollection<RepositoryBasicModel> Repositories { get; } = [];

    [ObservableProperty]
    public partial RepositoryBasicModel? SelectedRepository { get; set; }

    [ObservableProperty]
    public partial ResourceKind? SelectedKind { get; set; }

    /// <summary>The results of the latest search.</summary>
    [ObservableProperty]
    public partial IncrementalCollection<ExhibitModel>? Exhibits { get; set; }

    public ObservableCollection<ExhibitModel> AddedPackages { get; } = [];
    public ObservableCollection<ExhibitModel> ModifiedPackages { get; } = [];
    public ObservableCollection<ExhibitModel> RemovedPackages { get; } = [];

    /// <summary>The changes have one place to go, the instance, so there is no target to choose.</summary>
    public bool IsTargetSelectable => Targets.Count > 1;

    public IReadOnlyList<ExplorerTargetModel> Targets { get; }
    public ExplorerTargetModel SelectedTarget { get; }

    partial void OnSelectedRepositoryChanged(RepositoryBasicModel? value)
    {
        // A kind the new repository does not offer gives way to its first.
        _isResetting = true;
        if (SelectedKind is not { } kind || value?.Kinds.Contains(kind) != true) SelectedKind = value?.Kinds.FirstOrDefault();
        _isResetting = false;
        _ = SearchAsync();
    }

    partial void OnSelectedKindChanged(ResourceKind? value)
    {
        if (!_isResetting) _ = SearchAsync();
    }

    partial void OnIsFilterEnabledChanged(bool value) => _ = SearchAsync();

    /// <summary>Lists the repositories the first time (each with the package kinds it offers), then searches.</summary>
    public async Task RefreshAsync()
    {
        if (Repositories.Count > 0)
        {
            await SearchAsync();
            return;
        }

        try
        {
            foreach (var repository in await _client.GetRepositoriesAsync())
            {
                var kinds = repository.Kinds.Where(PackageKinds.Contains).ToList();
                if (kinds.Count > 0) Repositories.Add(repository with { Kinds = kinds });
            }
        }
        catch (RepositoryException e)
        {
            LoadFailure = e.Message;
            LoadFailed?.Invoke(this, EventArgs.Empty);
            return;
        }

        SelectedRepository = Repositories.FirstOrDefault();
    }

    [RelayCommand]
    private Task Search() => SearchAsync();

    /// <summary>Starts a new result list with the query, the kind and the filter and fetches its first page.</summary>
    private async Task SearchAsync()
    {
        if (SelectedRepository is not { } repository) return;
        var filtered = IsFilterEnabled && Profile is not null;
        var exhibits = _client.Search(repository.Label, string.IsNullOrWhiteSpace(QueryText) ? null : QueryText.Trim(),
            SelectedKind, filtered ? Profile!.Version : null, filtered ? Profile!.Loader : null);
        exhibits.CollectionChanged += OnExhibitsChanged;
        Exhibits = exhibits;
        try
        {
            await exhibits.FetchAsync();
        }
        catch (RepositoryException e)
        {
            if (Exhibits == exhibits)
                _notification.PopMessage(Texts.ExplorerPage_LoadProjectInformationDangerNotificationTitle.Current(), e.Message,
                    GrowlLevel.Danger);
        }
    }

    private void OnExhibitsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        foreach (var exhibit in e.NewItems?.OfType<ExhibitModel>() ?? [])
            exhibit.IsFavorite = _configuration.Value.FavoriteProjects.Contains(KeyOf(exhibit));
    }

    /// <summary>Shows the package in a toast with its versions; its Install puts the chosen version into the pending lists.</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task ViewPackage(ExhibitModel exhibit)
    {
        ExhibitModpackModel? model = null;
        model = new ExhibitModpackModel(exhibit, SelectedRepository?.DisplayName ?? exhibit.Label)
        {
            InstallCommand = new RelayCommand(() => Stage(exhibit, model!.SelectedVersion?.Version.VersionId)),
            FavoriteCommand = FavoriteCommand,
            OpenWebsiteCommand = new RelayCommand<ExhibitModel>(x => InternalCommands.OpenUriCommand.Execute(x?.Reference))
        };
        _overlay.PopToast(new ExhibitModpackToast { DataContext = model });
        try
        {
            var versions = await _client.GetVersionsAsync(exhibit.Label, exhibit.ProjectId);
            model.Versions = versions.Select(x => new ExhibitVersionModel(x)).ToList();
            var installed = InstalledOf(exhibit)?.VersionId;
            model.SelectedVersion = model.Versions.FirstOrDefault(x => x.Version.VersionId == installed)
                                    ?? model.Versions.FirstOrDefault(x => Fits(x.Version))
                                    ?? model.Versions.FirstOrDefault();
        }
        catch (RepositoryException e)
        {
            _notification.PopMessage(Texts.ExplorerPage_LoadProjectInformationDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
    }

    private bool Fits(ProjectVersionModel version) =>
        Profile is null
        || (version.GameVersions.Contains(Profile.Version)
            && (Profile.Loader is null || version.Loaders.Count == 0 || version.Loaders.Contains(Profile.Loader)));

    /// <summary>
    /// Adds the package at the newest version that fits; a package chosen to be removed is kept
    /// instead, and one the instance has already stays as it is.
    /// </summary>
    [RelayCommand]
    private void Add(ExhibitModel? exhibit)
    {
        if (exhibit is null) return;
        if (Unstage(exhibit) is { } staged && staged == RemovedPackages) return;
        if (InstalledOf(exhibit) is null) Stage(exhibit, null);
    }

    /// <summary>
    /// Puts the package at a version into the pending lists: added when the instance lacks it,
    /// modified when it has another version; at the version it has, nothing is pending.
    /// </summary>
    private void Stage(ExhibitModel exhibit, string? version)
    {
        Unstage(exhibit);
        var installed = InstalledOf(exhibit);
        if (installed is not null && installed.VersionId == version) return;
        _pendingVersions[KeyOf(exhibit)] = version;
        (installed is null ? AddedPackages : ModifiedPackages).Add(exhibit);
    }

    /// <summary>Takes the project out of the pending lists; returns the list it was in.</summary>
    private ObservableCollection<ExhibitModel>? Unstage(ExhibitModel exhibit)
    {
        _pendingVersions.Remove(KeyOf(exhibit));
        foreach (var list in new[] { AddedPackages, ModifiedPackages, RemovedPackages })
            if (list.FirstOrDefault(x => KeyOf(x) == KeyOf(exhibit)) is { } found)
            {
                list.Remove(found);
                return list;
            }
        return null;
    }

    [RelayCommand]
    private void RemoveFromPending(ExhibitModel exhibit) => Unstage(exhibit);

    /// <summary>Writes the pending changes into the instance's packages and empties the lists.</summary>
    [RelayCommand]
    private void Apply()
    {
        if (Profile is null || AddedPackages.Count + ModifiedPackages.Count + RemovedPackages.Count == 0) return;
        foreach (var exhibit in AddedPackages.Where(x => InstalledOf(x) is null))
            Profile.Packages.Add(new InstancePackage
            {
                Label = exhibit.Label, ProjectId = exhibit.ProjectId, VersionId = _pendingVersions.GetValueOrDefault(KeyOf(exhibit))
            });
        foreach (var exhibit in ModifiedPackages)
            if (InstalledOf(exhibit) is { } package)
                package.VersionId = _pendingVersions.GetValueOrDefault(KeyOf(exhibit));
        foreach (var exhibit in RemovedPackages)
            if (InstalledOf(exhibit) is { } package)
                Profile.Packages.Remove(package);
        _store.Save(_key);
        Dismiss();
        _notification.PopMessage(Title, Texts.MainWindow_InstanceUpdatingSuccessNotificationMessage.Current(), GrowlLevel.Success);
    }

    [RelayCommand]
    private void Dismiss()
    {
        AddedPackages.Clear();
        ModifiedPackages.Clear();
        RemovedPackages.Clear();
        _pendingVersions.Clear();
    }

    [RelayCommand]
    private void Favorite(ExhibitModel exhibit)
    {
        var favorites = _configuration.Value.FavoriteProjects;
        exhibit.IsFavorite = !favorites.Remove(KeyOf(exhibit));
        if (exhibit.IsFavorite) favorites.Add(KeyOf(exhibit));
        _configuration.Save();
    }

    private InstancePackage? InstalledOf(ExhibitModel exhibit) =>
        Profile?.Packages.FirstOrDefault(p => p.Label == exhibit.Label && p.ProjectId == exhibit.ProjectId);

    private static string KeyOf(ExhibitModel exhibit) => $"{exhibit.Label}/{exhibit.ProjectId}";
}
