/*
 * Backs the setup page of one instance, keeping _entries, one view entry per package of the stored
 * profile, each wrapping that profile's own InstancePackage object. Nearly every change follows
 * the same path: edit the profile's packages, mirror the change in _entries, Save, then Rebuild.
 * Rebuild regroups the entries into modpack groups and named collections, applies the filters and
 * refills Stage, the flat list the page shows. Project details come from the repositories
 * afterwards through FetchAllAsync, which rebuilds again when done. Messages keep State in step
 * with the launcher and pull in profile saves, both handled on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.ModalModels;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions;
using TridentCore.Abstractions.Repositories.Resources;
using TextBox = Avalonia.Controls.TextBox;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// An instance's setup (its key the navigation parameter): the modpack it follows and the
/// packages it holds, grouped (the modpack's, the user's collections, then the user's loose
/// ones), filtered, switched on and off, added from the repositories, removed, imported and exported.
/// </summary>
public partial class InstanceSetupPageModel : ObservableObject, IRecipient<InstanceStateChangedMessage>,
    IRecipient<InstanceProfileSavedMessage>
{
    /// <summary>What the page is busy with; the page greys out while Updating or Deploying.</summary>
    public enum SetupState { Idle, Updating, Deploying, Running }

    private readonly InstanceStore _store;
    private readonly RepositoryClient _client;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;
    private readonly RecipeStore _recipes;
    private readonly NavigationService _navigation;
    /// <summary>
    /// One entry per package of the profile, each holding the profile's own InstancePackage object.
    /// The filters, groups and batch commands all read from it.
    /// </summary>
    private readonly List<PackageListItemBase.Entry> _entries = [];
    /// <summary>
    /// Groups kept across rebuilds, keyed "m:" plus the modpack source or "c:" plus the collection
    /// name. A group therefore keeps its expanded state and loaded info, and Rebuild drops groups
    /// left with no packages.
    /// </summary>
    private readonly Dictionary<string, InstancePackageGroupModel> _groups = new();

    public InstanceSetupPageModel(string key, InstanceStore store, InstanceLauncher launcher, RepositoryClient client,
        OverlayService overlay, NotificationService notification, RecipeStore recipes, NavigationService navigation)
    {
        _navigation = navigation;
        (Key, _store, _client, _overlay, _notification, _recipes) = (key, store, client, overlay, notification, recipes);
        // State starts from the launcher and is updated by messages afterwards.
        State = Map(launcher.StateOf(key));
        Basic = store.BasicOf(key);
        // Null when the profile follows no modpack.
        Reference = MakeReference();
        // Entries are made in the profile's order.
        foreach (var package in Profile.Packages) _entries.Add(NewEntry(package));
        Rebuild();
        // RegisterAll subscribes to both message kinds this class receives.
        WeakReferenceMessenger.Default.RegisterAll(this);
        // Details are fetched in the background over a copy of the list, so later changes to
        // _entries do not disturb the fetch.
        _ = FetchAllAsync(_entries.ToList());
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    public string Key { get; }
    private InstanceProfile Profile => _store[Key];

    [ObservableProperty]
    public partial InstanceBasicModel Basic { get; private set; }

    /// <summary>
    /// Read from Basic; its change is raised by hand when a modpack switch replaces Basic.
    /// </summary>
    public string LoaderLabel => Basic.LoaderLabel;

    /// <summary>The modpack the instance follows, fetched when shown (a LazyObject of InstanceReferenceModel).</summary>
    [ObservableProperty]
    public partial LazyObject? Reference { get; private set; }

    [ObservableProperty]
    public partial SetupState State { get; set; }

    [ObservableProperty]
    public partial double Progress { get; set; }

    [ObservableProperty]
    public partial bool IsProgressIndeterminate { get; set; } = true;

    [ObservableProperty]
    public partial bool IsRefreshing { get; set; }

    /// <summary>Group headers and the packages the filters let through, in list order.</summary>
    public ObservableCollection<object> Stage { get; } = [];

    public ObservableCollection<InstancePackageFilterTagModel> FilterTags { get; } = [];

    /// <summary>Every package of the instance.</summary>
    public IReadOnlyList<PackageListItemBase.Entry> Entries => _entries;

    [ObservableProperty]
    public partial string? FilterText { get; set; }

    [ObservableProperty]
    public partial object? FilterEnabled { get; set; }

    [ObservableProperty]
    public partial object? FilterSource { get; set; }

    [ObservableProperty]
    public partial object? FilterKind { get; set; }

    [ObservableProperty]
    public partial int FilteredCount { get; private set; }

    public int TotalCount => _entries.Count;

    /// <summary>
    /// Only the dropdown filters and selected tags count, not the search text. So while only text
    /// filters, groups with no matches still show their headers.
    /// </summary>
    public bool IsFilterActive =>
        ValueOf(FilterEnabled) is not null || ValueOf(FilterSource) is not null || ValueOf(FilterKind) is not null
        || FilterTags.Any(x => x.IsSelected);

    /// <summary>
    /// Each filter change rebuilds the list at once.
    /// </summary>
    partial void OnFilterTextChanged(string? value) => Rebuild();
    partial void OnFilterEnabledChanged(object? value) => Rebuild();
    partial void OnFilterSourceChanged(object? value) => Rebuild();
    partial void OnFilterKindChanged(object? value) => Rebuild();

    public void Receive(InstanceStateChangedMessage message)
    {
        // Keys are compared exactly here, and the update is always posted to the UI thread.
        if (message.Key == Key) Dispatcher.UIThread.Post(() => State = Map(message.State));
    }

    public void Receive(InstanceProfileSavedMessage message)
    {
        // Handled on the UI thread, where _entries and Stage are changed.
        if (message.Key == Key) Dispatcher.UIThread.Post(Reload);
    }

    /// <summary>
    /// Takes in what was saved elsewhere (the explorer's Apply): packages added, removed or set to
    /// another version; what this page saved itself is already in the list.
    /// </summary>
    private void Reload()
    {
        // An entry is dropped when its package is no longer in the profile's list.
        var removed = _entries.RemoveAll(e => !Profile.Packages.Contains(e.Package));
        // Stale entries are fetched ones whose shown version id differs from the package's
        // VersionId. An entry fetched while unpinned shows the unspecified model, which gives a
        // null Id here, so it turns stale once the package gets a version.
        var stale = _entries.Where(e => e.Info is not null && (e.Version as InstancePackageVersionModel)?.Id != e.Package.VersionId).ToList();
        // Packages that no entry holds yet get new entries, appended at the end.
        var added = Profile.Packages.Where(p => _entries.All(e => e.Package != p)).Select(NewEntry).ToList();
        // When nothing changed, there is no rebuild and no fetch.
        if (removed + stale.Count + added.Count == 0) return;
        _entries.AddRange(added);
        Rebuild();
        // Only the new and stale entries are fetched again.
        _ = FetchAllAsync([.. added, .. stale]);
    }

    /// <summary>Forgets the filters, as the page is left.</summary>
    public void Reset()
    {
        // Deselecting tags fires their change handlers, each of which rebuilds; the final Rebuild
        // covers the text and dropdown filters.
        foreach (var tag in FilterTags) tag.IsSelected = false;
        (FilterText, FilterEnabled, FilterSource, FilterKind) = (null, null, null, null);
        Rebuild();
    }

    #region The list

    /// <summary>Whether the entry passes the filters; the text takes @author, #summary, !id or else the name.</summary>
    public bool Matches(PackageListItemBase.Entry entry)
    {
        // Each dropdown filter is ignored while its model's Value is null.
        if (ValueOf(FilterEnabled) is bool enabled && entry.IsEnabled != enabled) return false;
        // The entry is dropped when IsUserAdded equals the value: true keeps only packages the
        // user did not add, and false keeps only the user's.
        if (ValueOf(FilterSource) is bool imported && entry.IsUserAdded == imported) return false;
        if (ValueOf(FilterKind) is ResourceKind kind && entry.Kind != kind) return false;
        // Tags combine with AND: an entry must carry every selected tag.
        var tags = FilterTags.Where(x => x.IsSelected).Select(x => x.Name).ToList();
        if (tags.Count > 0 && !tags.All(entry.Tags.Contains)) return false;
        if (string.IsNullOrWhiteSpace(FilterText)) return true;
        // The first character picks the field, and the rest is searched ignoring case: "@fab"
        // looks in the author, "#magic" in the summary and "!abc" in the project id. Any other
        // text is searched in the project name, or in the project id until the project is fetched.
        // A lone "@" searches for an empty part, which matches any author that is set.
        var text = FilterText.Trim();
        bool Has(string? value, string part) => value?.Contains(part, StringComparison.OrdinalIgnoreCase) == true;
        return text[0] switch
        {
            '@' => Has(entry.Project?.Author, text[1..]),
            '#' => Has(entry.Project?.Summary, text[1..]),
            '!' => Has(entry.Package.ProjectId, text[1..]),
            _ => Has(entry.Project?.Name ?? entry.Package.ProjectId, text)
        };
    }

    private void Rebuild()
    {
        // Tags are rebuilt first, so Matches sees the current tag set.
        RebuildTags();
        var groups = new List<InstancePackageGroupModel>();
        var loose = new List<PackageListItemBase.Entry>();
        // Groups are kept but emptied, so their expanded state survives the rebuild.
        foreach (var group in _groups.Values) group.Packages.Clear();
        foreach (var entry in _entries)
        {
            // A modpack Source wins over a collection name; a package with neither is loose and
            // shown after all groups.
            var name = entry.Package.Source ?? entry.Package.Collection;
            if (name is null)
            {
                loose.Add(entry);
                continue;
            }
            // The prefix keeps a modpack and a collection of the same name apart, e.g. "m:Pack"
            // and "c:Pack".
            var id = (entry.Package.Source is null ? "c:" : "m:") + name;
            if (!_groups.TryGetValue(id, out var group))
                _groups[id] = group = NewGroup(name, entry.Package.Source is null);
            // groups holds each group once, in the order its first package comes in _entries.
            if (!groups.Contains(group)) groups.Add(group);
            group.Packages.Add(entry);
        }
        // Groups that got no package this time are forgotten.
        foreach (var id in _groups.Where(x => !groups.Contains(x.Value)).Select(x => x.Key).ToList()) _groups.Remove(id);
        // OrderBy is stable, so modpack groups (IsCollection false) come first and collections
        // follow in first-package order.
        groups = groups.OrderBy(x => x.IsCollection).ToList();

        Stage.Clear();
        var shown = 0;
        foreach (var group in groups)
        {
            // Count is the group's full size, not what the filters let through.
            group.Count = group.Packages.Count;
            var matched = group.Packages.Where(Matches).ToList();
            // shown also counts matches inside collapsed groups, even though their packages are
            // not added to Stage.
            shown += matched.Count;
            // With an active filter, a group without matches is left out, header included.
            if (matched.Count == 0 && IsFilterActive) continue;
            Stage.Add(new PackageListItemBase.Header(group));
            if (group.IsExpanded) foreach (var entry in matched) Stage.Add(entry);
        }
        foreach (var entry in loose.Where(Matches))
        {
            Stage.Add(entry);
            shown++;
        }
        FilteredCount = shown;
        // TotalCount and IsFilterActive are computed, so their change is raised by hand.
        OnPropertyChanged(nameof(TotalCount));
        OnPropertyChanged(nameof(IsFilterActive));
    }

    private void RebuildTags()
    {
        // Counts how many entries carry each tag: two entries tagged "magic" give magic → 2.
        var counts = _entries.SelectMany(x => x.Tags).GroupBy(x => x).ToDictionary(x => x.Key, x => x.Count());
        // Tags that no entry carries any more are removed and unsubscribed.
        foreach (var tag in FilterTags.Where(x => !counts.ContainsKey(x.Name)).ToList())
        {
            tag.PropertyChanged -= OnTagChanged;
            FilterTags.Remove(tag);
        }
        foreach (var (name, count) in counts)
        {
            var existing = FilterTags.FirstOrDefault(x => x.Name == name);
            // A tag whose count is unchanged is left as it is; the count is held as text in
            // Version.
            if (existing?.Version == count.ToString()) continue;
            // A changed count gets a new tag model that keeps the old selection and replaces the
            // old one at its position, so the order holds.
            var tag = new InstancePackageFilterTagModel(name, count.ToString()) { IsSelected = existing?.IsSelected == true };
            if (existing is not null)
            {
                existing.PropertyChanged -= OnTagChanged;
                FilterTags[FilterTags.IndexOf(existing)] = tag;
            }
            else FilterTags.Add(tag);
            // Any change of a tag, its selection included, triggers Rebuild.
            tag.PropertyChanged += OnTagChanged;
        }
    }

    private void OnTagChanged(object? sender, PropertyChangedEventArgs e) => Rebuild();

    private InstancePackageGroupModel NewGroup(string name, bool isCollection)
    {
        var group = new InstancePackageGroupModel(name, isCollection);
        // A collection's info is known locally. A modpack group loads its thumbnail in the
        // background and counts as loaded once that ends, with or without one.
        if (isCollection)
        {
            group.Info = new CollectionGroupInfoModel(name);
            group.IsLoaded = true;
        }
        else _ = LoadModpackInfoAsync(group);
        return group;
    }

    private async Task LoadModpackInfoAsync(InstancePackageGroupModel group)
    {
        Uri? thumbnail = null;
        // Without a Source, the info is made with no thumbnail.
        if (Profile.Source is { } source)
            try
            {
                thumbnail = (await _client.GetProjectAsync(source.Label, source.ProjectId)).Thumbnail;
            }
            catch (Exception e) when (e is RepositoryException or System.Net.Http.HttpRequestException)
            {
                // The group still shows by its name.
            }
        // Set whether or not the request failed.
        group.Info = new ModpackGroupInfoModel(group.Name, thumbnail);
        group.IsLoaded = true;
    }

    /// <summary>
    /// OnEntryChanged is handed to each entry as its callback.
    /// </summary>
    private PackageListItemBase.Entry NewEntry(InstancePackage package) => new(package, OnEntryChanged);

    private void OnEntryChanged(PackageListItemBase.Entry entry)
    {
        // Saves at once. A rebuild is needed only while the enabled filter is set, since the entry
        // may now pass or fail it.
        Save();
        if (ValueOf(FilterEnabled) is not null) Rebuild();
    }

    private void Save() => _store.Save(Key);

    private async Task FetchAllAsync(IReadOnlyList<PackageListItemBase.Entry> entries)
    {
        // IsRefreshing stays true until every fetch has ended; the fetches run together.
        IsRefreshing = true;
        try
        {
            // FetchAsync catches repository, HTTP and cancellation failures itself, so one of
            // those does not stop the others.
            await Task.WhenAll(entries.Select(FetchAsync));
        }
        finally
        {
            // The rebuild runs even if a fetch throws, so the list reflects whatever was fetched.
            IsRefreshing = false;
            Rebuild();
        }
    }

    /// <summary>Fetches the package's project and its pinned version's name; on failure Info stays null.</summary>
    private async Task FetchAsync(PackageListItemBase.Entry entry)
    {
        try
        {
            var project = await _client.GetProjectAsync(entry.Package.Label, entry.Package.ProjectId);
            if (entry.Package.VersionId is { } id)
            {
                var versions = await _client.GetVersionsAsync(entry.Package.Label, entry.Package.ProjectId);
                // A pinned package shows its version's name, or the id itself when the version
                // list has no match.
                entry.Version = new InstancePackageVersionModel(id, versions.FirstOrDefault(v => v.VersionId == id)?.VersionName ?? id);
            }
            else entry.Version = new InstancePackageUnspecifiedVersionModel();
            // Info is set only after every request has succeeded.
            entry.Info = new InstancePackageInfoModel(entry, project);
        }
        catch (Exception e) when (e is RepositoryException or System.Net.Http.HttpRequestException or TaskCanceledException)
        {
            entry.Info = null;
        }
    }

    #endregion

    #region Reference

    /// <summary>
    /// Captures the Source it sees now, so Reference is remade or cleared wherever this page
    /// changes Source.
    /// </summary>
    private LazyObject? MakeReference() =>
        Profile.Source is { } source
            ? new LazyObject(async () =>
            {
                var project = await _client.GetProjectAsync(source.Label, source.ProjectId);
                var versions = await _client.GetVersionsAsync(source.Label, source.ProjectId);
                // Shows the pinned version's name, or its id when the list lacks it.
                var version = versions.FirstOrDefault(v => v.VersionId == source.VersionId)?.VersionName ?? source.VersionId;
                return new InstanceReferenceModel(project.Name, project.Thumbnail, version, source.Label, project.Reference);
            })
            : null;

    /// <summary>Attaches the instance to a modpack picked from the repositories, at its newest fitting version.</summary>
    [RelayCommand]
    private async Task AddReference()
    {
        var dialog = new PackagePickerDialog(_client);
        // Cancelling, or picking anything but a modpack, does nothing.
        if (!await _overlay.PopDialog(dialog) || dialog.Result is not ExhibitModel { Kind: ResourceKind.Modpack } exhibit) return;
        await RunUpdateAsync(async () =>
        {
            var versions = await _client.GetVersionsAsync(exhibit.Label, exhibit.ProjectId);
            // Prefers the first listed version whose game versions include the instance's,
            // otherwise the first listed at all. With none listed the update throws, and
            // RunUpdateAsync reports it.
            var version = versions.FirstOrDefault(v => v.GameVersions.Contains(Profile.Version)) ?? versions.FirstOrDefault()
                          ?? throw new RepositoryException($"{exhibit.ProjectName} has no versions");
            await ApplyModpackVersionAsync(version);
        });
    }

    /// <summary>Lets the user pick another version of the modpack and puts its packages in place of the old version's.</summary>
    [RelayCommand]
    private async Task SwitchVersion()
    {
        // Only for an instance that follows a modpack.
        if (Profile.Source is not { } source) return;
        IReadOnlyList<ProjectVersionModel> versions;
        try
        {
            versions = await _client.GetVersionsAsync(source.Label, source.ProjectId);
        }
        catch (Exception e) when (e is RepositoryException or System.Net.Http.HttpRequestException)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_FetchingInformationDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
            return;
        }
        var dialog = new ReferenceVersionPickerDialog
        {
            Versions = versions.Select(v => new InstanceReferenceVersionModel(v.VersionId, v.VersionName, v.ReleaseType,
                v.PublishedAt, v.VersionId == source.VersionId)).ToList()
        };
        // Cancelling, or picking the version already in use, changes nothing.
        if (!await _overlay.PopDialog(dialog) || dialog.Result is not InstanceReferenceVersionModel picked || picked.IsCurrent) return;
        // The picked model is mapped back to the fetched version by its id.
        await RunUpdateAsync(() => ApplyModpackVersionAsync(versions.First(v => v.VersionId == picked.VersionId)));
    }

    [RelayCommand]
    private async Task OpenReference()
    {
        if (Profile.Source is not { } source) return;
        try
        {
            var project = await _client.GetProjectAsync(source.Label, source.ProjectId);
            // Opens the project's page only when the project has one.
            if (project.Reference is { } uri) InternalCommands.OpenUriCommand.Execute(uri);
        }
        catch (Exception e) when (e is RepositoryException or System.Net.Http.HttpRequestException)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_FetchingInformationDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
    }

    /// <summary>
    /// State is Updating for the whole update and returns to Idle afterwards, even on failure. The
    /// listed exception types become a notification; other exceptions propagate.
    /// </summary>
    private async Task RunUpdateAsync(Func<Task> update)
    {
        State = SetupState.Updating;
        try
        {
            await update();
        }
        catch (Exception e) when (e is RepositoryException or System.Net.Http.HttpRequestException or IOException or InvalidDataException or JsonException)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_UpdateDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
        finally
        {
            State = SetupState.Idle;
        }
    }

    /// <summary>
    /// Downloads the modpack version's archive and replaces the packages of the former version with
    /// its packages (keeping whether each one that stays was switched off) and import/ with its files.
    /// </summary>
    public async Task ApplyModpackVersionAsync(ProjectVersionModel version)
    {
        // The archive is downloaded first, and the result is opened as a zip file.
        var archive = await _client.DownloadAsync(version);
        ModpackIndex index;
        using (var zip = ZipFile.OpenRead(archive))
        {
            // The index entry must exist and deserialize; otherwise an InvalidDataException is
            // thrown, which RunUpdateAsync turns into a message.
            await using var stream = zip.GetEntry(InstanceStore.IndexEntry)?.Open()
                                     ?? throw new InvalidDataException($"{InstanceStore.IndexEntry} is missing");
            // Web defaults match the index's JSON names case-insensitively and in camelCase.
            index = await JsonSerializer.DeserializeAsync<ModpackIndex>(stream, new JsonSerializerOptions(JsonSerializerDefaults.Web))
                    ?? throw new InvalidDataException($"{InstanceStore.IndexEntry} is empty");
            var import = InstanceStore.ImportFolderOf(Key);
            // The former import folder is deleted, so no files of the old version remain.
            if (Directory.Exists(import)) Directory.Delete(import, true);
            // Every file under the overrides prefix is extracted into the import folder with the
            // prefix cut off; directory entries end in '/' and are skipped.
            foreach (var entry in zip.Entries.Where(x => x.FullName.StartsWith(InstanceStore.OverridesEntry) && !x.FullName.EndsWith('/')))
            {
                // An entry named the prefix plus config/a.txt lands at import/config/a.txt.
                var target = Path.GetFullPath(Path.Combine(import, entry.FullName[InstanceStore.OverridesEntry.Length..]));
                // A target that resolves outside the import folder, as with a name holding "..",
                // is skipped.
                if (!target.StartsWith(Path.GetFullPath(import) + Path.DirectorySeparatorChar)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                entry.ExtractToFile(target, true);
            }
        }
        // The old modpack packages are kept aside so their enabled state can carry over.
        var old = Profile.Packages.Where(p => p.Source is not null).ToList();
        // All modpack packages are removed and the user's stay. The new ones are inserted at the
        // front, each enabled unless the same project was switched off in the old version.
        Profile.Packages.RemoveAll(p => p.Source is not null);
        // As AddPackagesAsync, a project the instance already has is not listed twice.
        Profile.Packages.InsertRange(0, index.Packages.Where(p => !Profile.Packages.Any(o => o.Label == p.Label && o.ProjectId == p.ProjectId))
                                                      .Select(p => new InstancePackage
        {
            Label = p.Label, ProjectId = p.ProjectId, VersionId = p.VersionId, Source = index.Name,
            IsEnabled = old.FirstOrDefault(o => o.Label == p.Label && o.ProjectId == p.ProjectId)?.IsEnabled ?? true
        }));
        // Source records the applied version; the index may also set the loader and the game
        // version.
        Profile.Source = new InstanceSource(version.Label, version.ProjectId, version.VersionId);
        // A missing loader or empty game version keeps the instance's own.
        if (index.Loader is not null) Profile.Loader = index.Loader;
        if (!string.IsNullOrEmpty(index.GameVersion)) Profile.Version = index.GameVersion;
        Save();
        // Basic and Reference are read again, since the name, loader or source may have changed.
        Basic = _store.BasicOf(Key);
        OnPropertyChanged(nameof(LoaderLabel));
        Reference = MakeReference();
        // The entries mirror the profile: modpack entries are replaced by new ones at the front.
        // _groups is cleared so the modpack group is made anew and loads its thumbnail again.
        _entries.RemoveAll(e => e.Package.Source is not null);
        var added = Profile.Packages.Where(p => p.Source is not null).Select(NewEntry).ToList();
        _entries.InsertRange(0, added);
        _groups.Clear();
        Rebuild();
        // The caller waits until the new entries are fetched.
        await FetchAllAsync(added);
    }

    private record ModpackIndex(string Name, string? Version, string GameVersion, string? Loader, List<ModpackPackage> Packages);

    private record ModpackPackage(string Label, string ProjectId, string? VersionId);

    #endregion

    #region Packages

    /// <summary>Opens the explorer for this instance, where packages are browsed, staged and applied.</summary>
    [RelayCommand]
    private void GetMore() => _navigation.Navigate("ExplorerPage", Key);

    /// <summary>Adds the packages the instance lacks (by repository and project); returns how many were added.</summary>
    public async Task<int> AddPackagesAsync(IEnumerable<InstancePackage> packages)
    {
        var added = new List<PackageListItemBase.Entry>();
        foreach (var package in packages)
        {
            // A package whose label and project id the instance already has is skipped. The same
            // goes for a repeat within the batch, since each package joins the profile before the
            // next one is checked.
            if (Profile.Packages.Any(p => p.Label == package.Label && p.ProjectId == package.ProjectId)) continue;
            Profile.Packages.Add(package);
            added.Add(NewEntry(package));
        }
        // When nothing was added, there is no save and no rebuild.
        if (added.Count == 0) return 0;
        _entries.AddRange(added);
        Save();
        Rebuild();
        // Only the new entries are fetched, and the caller waits for them.
        await FetchAllAsync(added);
        return added.Count;
    }

    [RelayCommand]
    private void RemovePackage(PackageListItemBase.Entry? entry)
    {
        if (entry is null) return;
        Remove([entry]);
    }

    [RelayCommand]
    private async Task RefreshPackage(object? item)
    {
        // The list also holds headers, so the item comes as object, and anything but an entry is
        // ignored.
        if (item is not PackageListItemBase.Entry entry) return;
        await FetchAsync(entry);
        Rebuild();
    }

    /// <summary>Lets the user correct the project a package refers to (its id in the same repository), then fetches it again.</summary>
    [RelayCommand]
    private async Task EditPackage(object? item)
    {
        if (item is not PackageListItemBase.Entry entry) return;
        // A cancelled, blank or unchanged id changes nothing.
        if (await PromptAsync(Texts.InstancePackageButton_EditPrefButtonText.Current(), null, entry.Package.ProjectId) is not { } id
            || id == entry.Package.ProjectId) return;
        entry.Package.ProjectId = id;
        // The pinned version belonged to the former project, so the package becomes unpinned.
        entry.Package.VersionId = null;
        Save();
        await FetchAsync(entry);
        Rebuild();
    }

    /// <summary>
    /// Each package is removed from the profile through the same object the entry holds, and the
    /// profile is then saved once.
    /// </summary>
    private void Remove(IReadOnlyCollection<PackageListItemBase.Entry> entries)
    {
        foreach (var entry in entries)
        {
            Profile.Packages.Remove(entry.Package);
            _entries.Remove(entry);
        }
        Save();
        Rebuild();
    }

    /// <summary>The packages the batch commands act on: those the filters let through.</summary>
    private List<PackageListItemBase.Entry> Selected() => _entries.Where(Matches).ToList();

    [RelayCommand]
    private void BatchEnable() => SetEnabled(Selected(), true, Texts.InstanceSetupPage_BatchEnableSucceededNotificationMessage,
        Texts.InstanceSetupPage_BatchEnableNothingNotificationMessage);

    [RelayCommand]
    private void BatchDisable() => SetEnabled(Selected(), false, Texts.InstanceSetupPage_BatchDisableSucceededNotificationMessage,
        Texts.InstanceSetupPage_BatchDisableNothingNotificationMessage);

    /// <summary>
    /// Only entries not already in the wanted state change, and saving and rebuilding happen only
    /// when one did. Group commands pass null messages and get no notification; the batch commands
    /// show either the done or the nothing message.
    /// </summary>
    private void SetEnabled(List<PackageListItemBase.Entry> entries, bool enabled, IObservable<string>? done, IObservable<string>? nothing)
    {
        var changing = entries.Where(e => e.IsEnabled != enabled).ToList();
        foreach (var entry in changing)
        {
            entry.Package.IsEnabled = enabled;
            entry.Refresh();
        }
        if (changing.Count > 0)
        {
            Save();
            Rebuild();
        }
        if (done is not null)
            _notification.PopMessage(Texts.InstanceSetupPage_BatchManagementNotificationTitle.Current(),
                (changing.Count > 0 ? done : nothing!).Current(), changing.Count > 0 ? GrowlLevel.Success : GrowlLevel.Warning);
    }

    [RelayCommand]
    private async Task BatchDelete()
    {
        // Only entries that allow removal are taken; with none there is a warning and no dialog.
        var entries = Selected().Where(x => x.IsRemovable).ToList();
        if (entries.Count == 0)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_BatchManagementNotificationTitle.Current(),
                Texts.InstanceSetupPage_BatchRemoveNothingNotificationMessage.Current(), GrowlLevel.Warning);
            return;
        }
        var dialog = new Dialog
        {
            Title = Texts.InstanceSetupPage_BatchRemoveConfirmTitle.Current(),
            Message = Texts.InstanceSetupPage_BatchRemoveConfirmMessage.Current(), IsPrimaryButtonVisible = true
        };
        if (!await _overlay.PopDialog(dialog)) return;
        Remove(entries);
        _notification.PopMessage(Texts.InstanceSetupPage_BatchManagementNotificationTitle.Current(),
            Texts.InstanceSetupPage_BatchRemoveSucceededNotificationMessage.Current(), GrowlLevel.Success);
    }

    /// <summary>Moves each pinned package of the filtered ones to the newest version that fits the game version and loader.</summary>
    [RelayCommand]
    private async Task BatchUpdate()
    {
        // The notification is shown before any request is made.
        _notification.PopMessage(Texts.InstanceSetupPage_PackageBulkUpdatingProgressingNotificationTitle.Current(),
            Texts.InstanceSetupPage_PackageBulkUpdatingProgressingNotificationMessage.Current());
        IsRefreshing = true;
        var updated = 0;
        try
        {
            // Packages are checked one at a time, each with its own request.
            foreach (var entry in Selected().Where(e => e.Package.VersionId is not null))
            {
                // The versions are asked for the instance's game version and loader, and the first
                // one listed is taken as the newest.
                var versions = await _client.GetVersionsAsync(entry.Package.Label, entry.Package.ProjectId, Profile.Version, Profile.Loader);
                // Skipped when no version fits or the newest is already the pinned one.
                if (versions.FirstOrDefault() is not { } newest || newest.VersionId == entry.Package.VersionId) continue;
                entry.Package.VersionId = newest.VersionId;
                entry.Version = new InstancePackageVersionModel(newest.VersionId, newest.VersionName);
                updated++;
            }
        }
        catch (Exception e) when (e is RepositoryException or System.Net.Http.HttpRequestException)
        {
            // A failure stops the loop; the updates made before it are still saved below.
            _notification.PopMessage(Texts.InstanceSetupPage_CheckUpdateDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
        finally
        {
            IsRefreshing = false;
        }
        // Saved only when something changed; the list is rebuilt either way and a summary is
        // shown.
        if (updated > 0) Save();
        Rebuild();
        _notification.PopMessage(Texts.InstanceSetupPage_PackageBulkUpdatingProgressedNotificationTitle.Current(),
            updated > 0 ? Texts.InstanceSetupPage_PackageBulkUpdatingProgressedNotificationMessage.Current() : Texts.Enum_None.Current(),
            GrowlLevel.Success);
    }

    /// <summary>Writes the enabled and disabled packages as CSV: label, project, version, enabled, source.</summary>
    [RelayCommand]
    private async Task ExportList()
    {
        // The dialog returns the target path as its result.
        var dialog = new PackageListExporterDialog { Key = Key, PackageCount = _entries.Count };
        if (!await _overlay.PopDialog(dialog) || dialog.Result is not string path) return;
        try
        {
            // Written as UTF-8 without a byte order mark.
            await File.WriteAllTextAsync(path, ToCsv(Profile.Packages), new UTF8Encoding(false));
            _notification.PopMessage(Texts.InstanceSetupPage_ExportListSuccessNotificationTitle.Current(),
                Texts.InstanceSetupPage_ExportListSuccessNotificationMessage.Current(), GrowlLevel.Success);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_ExportListDangerNotificationTitle.Current(),
                Texts.InstanceSetupPage_ExportListDangerNotificationMessage.Current(), GrowlLevel.Danger);
        }
    }

    public static string ToCsv(IEnumerable<InstancePackage> packages)
    {
        // A cell holding a comma, quote or line break is quoted with its quotes doubled, so a"b,c
        // becomes "a""b,c"; null gives an empty cell.
        static string Cell(string? value) =>
            value is null ? "" : value.IndexOfAny([',', '"', '\n']) >= 0 ? $"\"{value.Replace("\"", "\"\"")}\"" : value;
        var text = new StringBuilder("Label,ProjectId,VersionId,Enabled,Source\n");
        // Each row ends in \n, and Enabled is written as true or false.
        foreach (var p in packages)
            text.Append(string.Join(',', Cell(p.Label), Cell(p.ProjectId), Cell(p.VersionId), p.IsEnabled ? "true" : "false", Cell(p.Source))).Append('\n');
        return text.ToString();
    }

    /// <summary>Reads a list written by ExportList (label, project and version columns); every package comes in as the user's.</summary>
    public static List<InstancePackage> FromCsv(string text)
    {
        var packages = new List<InstancePackage>();
        // The header line is skipped, a trailing \r is cut from each line and empty lines are
        // dropped.
        foreach (var line in text.Split('\n').Skip(1).Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
        {
            var cells = new List<string>();
            var cell = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                // Inside quotes, a doubled quote stands for one quote character; any other quote
                // toggles the quoted state, and a comma ends a cell only outside quotes. So
                // a,"b,c",1 gives the cells a, b,c and 1.
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
                else if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { cells.Add(cell.ToString()); cell.Clear(); }
                else cell.Append(c);
            }
            // The last cell has no comma after it.
            cells.Add(cell.ToString());
            // Label and project id are required; a line without them throws InvalidDataException
            // with the line as its message, and ImportList reports it.
            if (cells.Count < 2 || cells[0].Length == 0 || cells[1].Length == 0)
                throw new InvalidDataException(line);
            // Only the first four columns are read. A missing or empty version means unpinned, and
            // Enabled is false only for the exact text false.
            packages.Add(new InstancePackage
            {
                Label = cells[0], ProjectId = cells[1], VersionId = cells.Count > 2 && cells[2].Length > 0 ? cells[2] : null,
                IsEnabled = cells.Count <= 3 || cells[3] != "false"
            });
        }
        return packages;
    }

    [RelayCommand]
    private async Task ImportList()
    {
        var dialog = new FilePickerDialog(new FilePickerFileType("CSV") { Patterns = ["*.csv"] });
        if (!await _overlay.PopDialog(dialog) || dialog.Path is not { } path) return;
        try
        {
            var packages = FromCsv(await File.ReadAllTextAsync(path));
            // An empty file, or one with only the header, adds nothing and shows a warning.
            if (packages.Count == 0)
            {
                _notification.PopMessage(Texts.InstanceSetupPage_ImportListWarningNotificationTitle.Current(),
                    Texts.InstanceSetupPage_ImportListNoPackagesWarningNotificationMessage.Current(), GrowlLevel.Warning);
                return;
            }
            // Projects the instance already has are skipped by AddPackagesAsync.
            await AddPackagesAsync(packages);
            _notification.PopMessage(Texts.InstanceSetupPage_ImportListSuccessNotificationTitle.Current(),
                Texts.InstanceSetupPage_ImportListSuccessNotificationMessage.Current(), GrowlLevel.Success);
        }
        catch (Exception e) when (e is IOException or InvalidDataException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_ImportListDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
    }

    /// <summary>Adds a recipe's packages, picked from the recipes, as a collection named after the recipe.</summary>
    [RelayCommand]
    private async Task ImportRecipe()
    {
        // Without recipes, no dialog opens.
        if (_recipes.Keys.Count == 0)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_ImportRecipeMenuText.Current(),
                Texts.InstanceSetupPage_ImportRecipeNoRecipesWarningNotificationMessage.Current(), GrowlLevel.Warning);
            return;
        }
        // Names and keys are read from the same Keys collection, so the selected index picks the
        // key of the name shown there.
        var list = new ListBox { MinHeight = 64, MaxHeight = 320, ItemsSource = _recipes.Keys.Select(k => _recipes[k].Name).ToList() };
        var keys = _recipes.Keys.ToList();
        var dialog = new Dialog
        {
            Title = Texts.InstanceSetupPage_ImportRecipeMenuText.Current(), Width = 420, IsPrimaryButtonVisible = true, Content = list
        };
        // Cancelling, or confirming without a selection, does nothing.
        if (!await _overlay.PopDialog(dialog) || list.SelectedIndex < 0) return;
        await ApplyRecipeAsync(keys[list.SelectedIndex]);
    }

    public async Task ApplyRecipeAsync(string key)
    {
        var recipe = _recipes[key];
        // An empty recipe shows a warning and adds nothing.
        if (recipe.Items.Count == 0)
        {
            _notification.PopMessage(recipe.Name, Texts.InstanceSetupPage_ApplyRecipeEmptyWarningNotificationMessage.Current(), GrowlLevel.Warning);
            return;
        }
        // Each item becomes a package in a collection named after the recipe, with its tags copied
        // into a new list; projects the instance already has are skipped.
        await AddPackagesAsync(recipe.Items.Select(i => new InstancePackage
        {
            Label = i.Label, ProjectId = i.ProjectId, VersionId = i.VersionId, Tags = i.Tags.ToList(), Collection = recipe.Name
        }));
        _notification.PopMessage(Texts.InstanceSetupPage_ApplyRecipeSuccessNotificationTitle.Current(),
            Texts.InstanceSetupPage_ApplyRecipeSuccessNotificationMessage.Current(), GrowlLevel.Success);
    }

    [RelayCommand]
    private void OpenDependencyGraph() =>
        _overlay.PopModal(new InstanceDependencyGraphModal { DataContext = new InstanceDependencyGraphModalModel(Key, _store, _client) });

    #endregion

    #region Groups and collections

    [RelayCommand]
    private void ToggleGroup(InstancePackageGroupModel? group)
    {
        if (group is null) return;
        // Collapsing takes the group's packages out of Stage, while its header and counts remain.
        group.IsExpanded = !group.IsExpanded;
        Rebuild();
    }

    /// <summary>The modpack's group opens the modpack's website; a collection shows which packages it holds.</summary>
    [RelayCommand]
    private async Task ViewGroup(InstancePackageGroupModel? group)
    {
        if (group is null) return;
        // A modpack group defers to OpenReference.
        if (!group.IsCollection)
        {
            await OpenReference();
            return;
        }
        await _overlay.PopDialog(new Dialog
        {
            Title = group.Name, Width = 420,
            Message = string.Join('\n', group.Packages.Select(e => e.Project?.Name ?? e.Package.ProjectId))
        });
    }

    /// <summary>
    /// Does the same as ViewGroup.
    /// </summary>
    [RelayCommand]
    private Task ViewGroupDetails(InstancePackageGroupModel? group) => ViewGroup(group);

    /// <summary>
    /// A null group acts on an empty list, so nothing changes and no message is shown.
    /// </summary>
    [RelayCommand]
    private void EnableGroup(InstancePackageGroupModel? group) => SetEnabled(group?.Packages.ToList() ?? [], true, null, null);

    [RelayCommand]
    private void DisableGroup(InstancePackageGroupModel? group) => SetEnabled(group?.Packages.ToList() ?? [], false, null, null);

    /// <summary>Removes the group with its packages (the modpack's group detaches the instance from the modpack).</summary>
    [RelayCommand]
    private async Task RemoveGroup(InstancePackageGroupModel? group)
    {
        if (group is null) return;
        var dialog = new Dialog
        {
            Title = Texts.InstanceSetupPage_RemoveGroupConfirmTitle.Current(),
            Message = Texts.InstanceSetupPage_RemoveGroupConfirmMessage.Current(), IsPrimaryButtonVisible = true
        };
        if (!await _overlay.PopDialog(dialog)) return;
        // Removing the modpack group also clears Source, so Basic is read again and Reference is
        // cleared; Remove then saves the profile.
        if (!group.IsCollection)
        {
            Profile.Source = null;
            Basic = _store.BasicOf(Key);
            Reference = null;
        }
        Remove(group.Packages.ToList());
    }

    /// <summary>Dissolves a collection, keeping its packages as the user's loose ones.</summary>
    [RelayCommand]
    private async Task DisbandGroup(InstancePackageGroupModel? group)
    {
        // Only collections can be disbanded.
        if (group is not { IsCollection: true }) return;
        var dialog = new Dialog
        {
            Title = Texts.InstanceSetupPage_DisbandGroupConfirmTitle.Current(),
            Message = Texts.InstanceSetupPage_DisbandGroupConfirmMessage.Current(), IsPrimaryButtonVisible = true
        };
        if (!await _overlay.PopDialog(dialog)) return;
        // A null name clears Collection, so the packages become loose.
        SetCollection(group.Packages.ToList(), null);
    }

    [RelayCommand]
    private async Task RenameCollection(InstancePackageGroupModel? group)
    {
        if (group is not { IsCollection: true }) return;
        // A blank or cancelled name changes nothing. A name another collection already has merges
        // this one into it, since groups are keyed by name.
        if (await PromptAsync(Texts.InstanceSetupPage_RenameCollectionPromptTitle.Current(),
                Texts.InstanceSetupPage_RenameCollectionPromptMessage.Current(), group.Name) is { } name)
            SetCollection(group.Packages.ToList(), name);
    }

    [RelayCommand]
    private async Task MoveToCollection(PackageListItemBase.Entry? entry)
    {
        // The prompt starts at the entry's current collection.
        if (entry is not { CanMoveToCollection: true }) return;
        if (await PromptAsync(Texts.InstanceSetupPage_MoveToCollectionMenuText.Current(), null, entry.Package.Collection) is { } name)
            SetCollection([entry], name);
    }

    [RelayCommand]
    private async Task BatchMoveToCollection()
    {
        // Only filtered entries that may move are taken; with none there is a warning and no
        // prompt.
        var entries = Selected().Where(x => x.CanMoveToCollection).ToList();
        if (entries.Count == 0)
        {
            _notification.PopMessage(Texts.InstanceSetupPage_BatchManagementNotificationTitle.Current(),
                Texts.InstanceSetupPage_BatchAssignNothingNotificationMessage.Current(), GrowlLevel.Warning);
            return;
        }
        if (await PromptAsync(Texts.InstanceSetupPage_BatchMoveToCollectionMenuText.Current(), null, null) is not { } name) return;
        SetCollection(entries, name);
        _notification.PopMessage(Texts.InstanceSetupPage_BatchManagementNotificationTitle.Current(),
            Texts.InstanceSetupPage_BatchAssignSucceededNotificationMessage.Current(), GrowlLevel.Success);
    }

    [RelayCommand]
    private void RemoveFromCollection(PackageListItemBase.Entry? entry)
    {
        if (entry is { CanRemoveFromCollection: true }) SetCollection([entry], null);
    }

    /// <summary>A package dragged onto a collection's header joins that collection.</summary>
    [RelayCommand(CanExecute = nameof(CanMovePackageToCollection))]
    private void MovePackageToCollection(InstanceSetupDragSurface.DropRequest request) =>
        SetCollection([(PackageListItemBase.Entry)request.Item], ((InstancePackageGroupModel)request.Target).Name);

    /// <summary>
    /// Allows only an entry that may move, dropped on a collection's header; the casts in
    /// MovePackageToCollection rely on this check.
    /// </summary>
    private static bool CanMovePackageToCollection(InstanceSetupDragSurface.DropRequest? request) =>
        request is { Item: PackageListItemBase.Entry { CanMoveToCollection: true }, Target: InstancePackageGroupModel { IsCollection: true } };

    private void SetCollection(IReadOnlyCollection<PackageListItemBase.Entry> entries, string? name)
    {
        foreach (var entry in entries)
        {
            // Names are trimmed, and blank means no collection: "  Tools " becomes "Tools".
            entry.Package.Collection = string.IsNullOrWhiteSpace(name) ? null : name.Trim();
            entry.Refresh();
        }
        Save();
        Rebuild();
    }

    /// <summary>A collection dragged onto another takes its place in the order, moving the other one down.</summary>
    [RelayCommand(CanExecute = nameof(CanReorderGroups))]
    private void ReorderGroups(InstanceSetupDragSurface.DropRequest request) =>
        MoveGroup((InstancePackageGroupModel)request.Item, (InstancePackageGroupModel)request.Target, false);

    /// <summary>
    /// Only collections are reordered, and only onto collections, so modpack groups stay first.
    /// </summary>
    private static bool CanReorderGroups(InstanceSetupDragSurface.DropRequest? request) =>
        request is { Item: InstancePackageGroupModel { IsCollection: true }, Target: InstancePackageGroupModel { IsCollection: true } };

    [RelayCommand]
    private void RaiseGroupPriority(InstancePackageGroupModel? group)
    {
        // Moves the group before the collection above it; the first collection (index 0), or a
        // group that is not a collection, stays.
        var order = CollectionOrder();
        var index = group is null ? -1 : order.IndexOf(group);
        if (index > 0) MoveGroup(group!, order[index - 1], false);
    }

    [RelayCommand]
    private void LowerGroupPriority(InstancePackageGroupModel? group)
    {
        var order = CollectionOrder();
        var index = group is null ? -1 : order.IndexOf(group);
        // Moves the group after the collection below it; the last collection stays.
        if (index >= 0 && index < order.Count - 1) MoveGroup(group!, order[index + 1], true);
    }

    /// <summary>The collections in list order: the order their first packages come in the profile.</summary>
    private List<InstancePackageGroupModel> CollectionOrder() =>
        _entries.Where(e => e.Package.Source is null && e.Package.Collection is not null)
                .Select(e => _groups.GetValueOrDefault("c:" + e.Package.Collection))
                .OfType<InstancePackageGroupModel>().Distinct().ToList();

    /// <summary>Moves the group's packages just before (or after) the other group's, in the profile and the list.</summary>
    private void MoveGroup(InstancePackageGroupModel group, InstancePackageGroupModel other, bool after)
    {
        // Dropping a group on itself changes nothing.
        if (group == other) return;
        // The moving entries are taken out, and the anchor is found in what remains: the other
        // group's first package for before, or one past its last for after. With A1 B1 B2 C1,
        // moving C before B removes C1, finds anchor 1 and gives A1 C1 B1 B2.
        var moving = _entries.Where(e => group.Packages.Contains(e)).ToList();
        _entries.RemoveAll(moving.Contains);
        var anchor = after ? _entries.FindLastIndex(other.Packages.Contains) + 1 : _entries.FindIndex(other.Packages.Contains);
        // A before-anchor that is not found (-1) puts the group at the end.
        _entries.InsertRange(anchor < 0 ? _entries.Count : anchor, moving);
        // The profile's package list is rewritten in the new entry order, so the order is kept
        // when the profile is saved and read again.
        Profile.Packages.Clear();
        Profile.Packages.AddRange(_entries.Select(e => e.Package));
        Save();
        Rebuild();
    }

    /// <summary>Saves a collection as a recipe of the same name, holding its packages.</summary>
    [RelayCommand]
    private async Task PromoteToRecipe(InstancePackageGroupModel? group)
    {
        if (group is not { IsCollection: true }) return;
        var dialog = new Dialog
        {
            Title = Texts.InstanceSetupPage_PromoteToRecipeConfirmTitle.Current(),
            Message = Texts.InstanceSetupPage_PromoteToRecipeConfirmMessage.Current(), IsPrimaryButtonVisible = true
        };
        if (!await _overlay.PopDialog(dialog)) return;
        // The new recipe gets its key from Create; the items are added to it, and it is then
        // saved. An entry of unknown kind is stored as a mod.
        var key = _recipes.Create(group.Name, null);
        _recipes[key].Items.AddRange(group.Packages.Select(e => new RecipePackage
        {
            Label = e.Package.Label, ProjectId = e.Package.ProjectId, VersionId = e.Package.VersionId,
            Kind = e.Kind ?? ResourceKind.Mod, Tags = e.Package.Tags.ToList()
        }));
        _recipes.Save(key);
    }

    private async Task<string?> PromptAsync(string title, string? message, string? text)
    {
        var box = new TextBox { Text = text };
        var dialog = new Dialog { Title = title, Message = message, Width = 420, IsPrimaryButtonVisible = true, Content = box };
        // Returns the trimmed text when confirmed and not blank, otherwise null, which callers
        // treat as cancelled.
        return await _overlay.PopDialog(dialog) && !string.IsNullOrWhiteSpace(box.Text) ? box.Text.Trim() : null;
    }

    #endregion

    #region Rules

    /// <summary>The profile's rules, which deploy follows.</summary>
    public ObservableCollection<ProfileRule> Rules => Profile.Rules;

    /// <summary>Opens the rules to add, edit and remove; each change is saved to the profile.</summary>
    [RelayCommand]
    private void EditRules() =>
        _overlay.PopModal(new ProfileRulesModal { DataContext = new ProfileRulesModalModel(Rules, _entries, _overlay, Save) });

    #endregion

    /// <summary>
    /// The dropdown filters are bound as objects; only a FilterModel carries a value, and anything
    /// else, null included, means no filter.
    /// </summary>
    private static object? ValueOf(object? filter) => (filter as FilterModel)?.Value;

    /// <summary>
    /// Updating never comes from here, since only RunUpdateAsync sets it; every launcher state
    /// other than Deploying or Running maps to Idle.
    /// </summary>
    private static SetupState Map(InstanceState state) => state switch
    {
        InstanceState.Deploying => SetupState.Deploying,
        InstanceState.Running => SetupState.Running,
        _ => SetupState.Idle
    };
}
