using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Avalonia.Media.Imaging;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.Toasts;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// The modpacks of the repositories that offer any: searched by text, game version and loader, a
/// page at a time as the list is scrolled; each can be looked at in a toast, marked as a favourite
/// and installed as a new instance.
/// </summary>
public partial class MarketplaceModpacksPageModel : ObservableObject
{
    private static readonly HttpClient Images = new() { Timeout = TimeSpan.FromSeconds(10) };

    private readonly RepositoryClient _client;
    private readonly InstanceStore _store;
    private readonly ConfigurationService _configuration;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;
    private readonly IServiceProvider _provider;

    /// <summary>Set while several filters change at once, so that they make one search.</summary>
    private bool _isResetting;

    /// <param name="query">The text to search for, as the marketplace's portal hands it on.</param>
    public MarketplaceModpacksPageModel(RepositoryClient client, InstanceStore store, ConfigurationService configuration,
        OverlayService overlay, NotificationService notification, IServiceProvider provider, string? query = null)
    {
        (_client, _store, _configuration, _overlay, _notification, _provider) =
            (client, store, configuration, overlay, notification, provider);
        Settings = new LayoutSettings(configuration);
        QueryText = query?.Trim() ?? string.Empty;
        _ = LoadRepositoriesAsync();
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>The repositories that hold modpacks.</summary>
    public ObservableCollection<RepositoryBasicModel> Repositories { get; } = [];

    public LayoutSettings Settings { get; }

    [ObservableProperty]
    public partial RepositoryBasicModel? SelectedRepository { get; set; }

    [ObservableProperty]
    public partial string? SelectedVersion { get; set; }

    [ObservableProperty]
    public partial LoaderBasicModel? SelectedLoader { get; set; }

    [ObservableProperty]
    public partial string QueryText { get; set; }

    /// <summary>The results of the latest search.</summary>
    [ObservableProperty]
    public partial IncrementalCollection<ExhibitModel>? Exhibits { get; set; }

    /// <summary>The thumbnail of the first modpack found, behind the page's title.</summary>
    [ObservableProperty]
    public partial Bitmap? HeaderImage { get; set; }

    partial void OnSelectedRepositoryChanged(RepositoryBasicModel? value)
    {
        // Filters the new repository does not offer are dropped.
        _isResetting = true;
        if (SelectedVersion is not null && value?.Versions.Contains(SelectedVersion) != true) SelectedVersion = null;
        if (SelectedLoader is not null && value?.Loaders.Contains(SelectedLoader) != true) SelectedLoader = null;
        _isResetting = false;
        _ = SearchAsync();
    }

    partial void OnSelectedVersionChanged(string? value)
    {
        if (!_isResetting) _ = SearchAsync();
    }

    partial void OnSelectedLoaderChanged(LoaderBasicModel? value)
    {
        if (!_isResetting) _ = SearchAsync();
    }

    private async Task LoadRepositoriesAsync()
    {
        try
        {
            foreach (var repository in (await _client.GetRepositoriesAsync()).Where(x => x.Kinds.Contains(ResourceKind.Modpack)))
                Repositories.Add(repository);
            SelectedRepository = Repositories.FirstOrDefault();
        }
        catch (RepositoryException e)
        {
            _notification.PopMessage(Texts.MarketplaceModpacksPage_ModpackLoadingDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
    }

    [RelayCommand]
    private Task Search() => SearchAsync();

    /// <summary>Starts a new result list with the query and the filters and fetches its first page.</summary>
    private async Task SearchAsync()
    {
        if (SelectedRepository is not { } repository) return;
        var exhibits = _client.Search(repository.Label, string.IsNullOrWhiteSpace(QueryText) ? null : QueryText.Trim(),
            ResourceKind.Modpack, SelectedVersion, SelectedLoader?.LoaderId);
        exhibits.CollectionChanged += OnExhibitsChanged;
        Exhibits = exhibits;
        try
        {
            await exhibits.FetchAsync();
        }
        catch (RepositoryException e)
        {
            if (Exhibits == exhibits)
                _notification.PopMessage(Texts.MarketplaceModpacksPage_ModpackLoadingDangerNotificationTitle.Current(),
                    e.Message, GrowlLevel.Danger);
            return;
        }
        if (HeaderImage is null && exhibits.FirstOrDefault()?.Thumbnail is { } thumbnail)
            HeaderImage = await LoadImageAsync(thumbnail);
    }

    private static async Task<Bitmap?> LoadImageAsync(Uri address)
    {
        try
        {
            var bytes = await Images.GetByteArrayAsync(address);
            return new Bitmap(new MemoryStream(bytes));
        }
        catch (Exception)
        {
            // Without its image the header is shown plain.
            return null;
        }
    }

    private void OnExhibitsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        foreach (var exhibit in e.NewItems?.OfType<ExhibitModel>() ?? [])
            exhibit.IsFavorite = _configuration.Value.FavoriteProjects.Contains(FavoriteKeyOf(exhibit));
    }

    [RelayCommand]
    private void ClearFilters()
    {
        _isResetting = true;
        SelectedVersion = null;
        SelectedLoader = null;
        _isResetting = false;
        _ = SearchAsync();
    }

    /// <summary>Shows the modpack in a toast, with its versions once they are fetched.</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task ViewModpack(ExhibitModel exhibit)
    {
        ExhibitModpackModel? model = null;
        model = new ExhibitModpackModel(exhibit, SelectedRepository?.DisplayName ?? exhibit.Label)
        {
            InstallCommand = new AsyncRelayCommand(() => InstallAsync(exhibit, model!.SelectedVersion?.Version)),
            FavoriteCommand = FavoriteCommand,
            OpenWebsiteCommand = OpenWebsiteCommand
        };
        _overlay.PopToast(new ExhibitModpackToast { DataContext = model });
        try
        {
            var versions = await _client.GetVersionsAsync(exhibit.Label, exhibit.ProjectId);
            model.Versions = versions.Select(x => new ExhibitVersionModel(x)).ToList();
            model.SelectedVersion = model.Versions.FirstOrDefault(x => Fits(x.Version)) ?? model.Versions.FirstOrDefault();
        }
        catch (RepositoryException e)
        {
            _notification.PopMessage(Texts.MarketplaceModpacksPage_ModpackLoadingDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
    }

    /// <summary>Installs the newest version that fits the filters, or else the newest of all.</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private Task InstallLatest(ExhibitModel exhibit) => InstallAsync(exhibit, null);

    /// <summary>Downloads the modpack's file into the cache and makes a new instance of it.</summary>
    private async Task InstallAsync(ExhibitModel exhibit, ProjectVersionModel? version)
    {
        _notification.PopMessage(exhibit.ProjectName, Texts.MarketplaceModpacksPage_ModpackInstallingNotificationMessage.Current());
        try
        {
            if (version is null)
            {
                var versions = await _client.GetVersionsAsync(exhibit.Label, exhibit.ProjectId);
                version = versions.FirstOrDefault(Fits) ?? versions.FirstOrDefault()
                          ?? throw new RepositoryException($"{exhibit.ProjectName} has no versions");
            }
            var archive = await _client.DownloadAsync(version);
            var key = _store.Import(archive, FreeName(exhibit.ProjectName),
                new InstanceSource(version.Label, version.ProjectId, version.VersionId));
            _notification.PopMessage(_store[key].Name, Texts.MainWindow_InstanceInstallingSuccessNotificationMessage.Current(),
                GrowlLevel.Success);
        }
        catch (Exception e) when (e is RepositoryException or IOException or InvalidDataException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.MainWindow_InstanceInstallingDangerNotificationTitle.Current(),
                e is InvalidDataException ? Texts.ModpackImporterDialog_UnrecognizedHint.Current() : e.Message,
                GrowlLevel.Danger);
        }
    }

    private bool Fits(ProjectVersionModel version) =>
        (SelectedVersion is null || version.GameVersions.Contains(SelectedVersion))
        && (SelectedLoader is null || version.Loaders.Contains(SelectedLoader.LoaderId));

    /// <summary>The name, or the name with the first number that no instance has yet.</summary>
    private string FreeName(string name)
    {
        var taken = _store.Keys.Select(x => _store[x].Name).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var free = name;
        for (var i = 2; taken.Contains(free); i++) free = $"{name} {i}";
        return free;
    }

    [RelayCommand]
    private void Favorite(ExhibitModel exhibit)
    {
        var favorites = _configuration.Value.FavoriteProjects;
        exhibit.IsFavorite = !favorites.Remove(FavoriteKeyOf(exhibit));
        if (exhibit.IsFavorite) favorites.Add(FavoriteKeyOf(exhibit));
        _configuration.Save();
    }

    private static string FavoriteKeyOf(ExhibitModel exhibit) => $"{exhibit.Label}/{exhibit.ProjectId}";

    [RelayCommand]
    private async Task OpenWebsite(ExhibitModel exhibit)
    {
        if (exhibit.Reference is null
            || !await _provider.GetRequiredService<MainWindow>().Launcher.LaunchUriAsync(exhibit.Reference))
            _notification.PopMessage(Texts.MarketplaceModpacksPage_OpenProjectWebsiteDangerNotificationTitle.Current(),
                exhibit.Reference?.AbsoluteUri ?? exhibit.ProjectName, GrowlLevel.Danger);
    }

    /// <summary>The settings the page changes: the layout of its results, kept as it is chosen.</summary>
    public class LayoutSettings(ConfigurationService configuration)
    {
        public int MarketplaceLayoutIndex
        {
            get => configuration.Value.MarketplaceLayoutIndex;
            set
            {
                // A selector without items yet reports -1, which is no choice.
                if (value < 0 || value == configuration.Value.MarketplaceLayoutIndex) return;
                configuration.Value.MarketplaceLayoutIndex = value;
                configuration.Save();
            }
        }
    }
}
