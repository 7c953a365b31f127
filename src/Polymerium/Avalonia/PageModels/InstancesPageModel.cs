/*
 * Backs the instances page by keeping one card model per stored instance and projecting those
 * cards into a filtered, sorted list for display. Refresh re-reads every card from the store and
 * the launcher, lets each filter rebuild its options, and then calls Apply. Apply rebuilds
 * FilteredInstances from the keyword, the filters and the chosen order. Commands that change
 * stored data end with Refresh so the list follows them. Launch-state changes arrive as messages,
 * possibly off the UI thread, and are moved onto it before a card is touched.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

public partial class InstancesPageModel : ObservableObject, IRecipient<InstanceStateChangedMessage>
{
    /// <summary>
    /// Cards are reused across refreshes, so bound views keep the same objects; keys compare
    /// ignoring case, so two keys differing only in case share one card.
    /// </summary>
    private readonly Dictionary<string, InstanceCardModel> _cards = new(StringComparer.OrdinalIgnoreCase);
    private readonly InstanceStore _store;
    private readonly InstanceLauncher _launcher;
    private readonly InstanceActions _actions;
    private readonly NavigationService _navigation;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;
    private readonly RepositoryClient _client;

    public InstancesPageModel(InstanceStore store, InstanceLauncher launcher, InstanceActions actions,
        NavigationService navigation, OverlayService overlay, NotificationService notification, RepositoryClient client)
    {
        (_store, _launcher, _actions, _navigation, _overlay, _notification, _client) =
            (store, launcher, actions, navigation, overlay, notification, client);
        // Receive only updates cards that already exist; Refresh then reads each instance's
        // current state from the launcher.
        WeakReferenceMessenger.Default.Register(this);
        Refresh();
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    public ObservableCollection<InstanceFilterBase> AvailableFilters { get; } =
        [new LoaderFilter(), new GameVersionFilter(), new TagFilter()];

    /// <summary>The instances the keyword and the filters let through, in the order chosen.</summary>
    public ObservableCollection<InstanceCardModel> FilteredInstances { get; } = [];

    /// <summary>
    /// This is computed rather than stored, so Apply raises its change notification by hand.
    /// </summary>
    public bool IsFilterActive => AvailableFilters.Any(x => x.IsActive);

    [ObservableProperty]
    public partial string FilterKeyword { get; set; } = string.Empty;

    /// <summary>0: last played first; 1: by name.</summary>
    [ObservableProperty]
    public partial int OrderByIndex { get; set; }

    [ObservableProperty]
    public partial int TotalInstanceCount { get; set; }

    partial void OnFilterKeywordChanged(string value) => Apply();

    partial void OnOrderByIndexChanged(int value) => Apply();

    public void Receive(InstanceStateChangedMessage message)
    {
        // card.State is bound to the UI, so the update runs directly on the UI thread and is
        // posted there from any other thread.
        if (Dispatcher.UIThread.CheckAccess()) Update();
        else Dispatcher.UIThread.Post(Update);

        void Update()
        {
            if (_cards.TryGetValue(message.Key, out var card)) card.State = message.State;
        }
    }

    /// <summary>Reads the cards and the filters' options again from the store.</summary>
    private void Refresh()
    {
        // The keys are copied with ToList first because removing from the dictionary while
        // enumerating its keys would throw.
        foreach (var gone in _cards.Keys.Where(x => !_store.Contains(x)).ToList()) _cards.Remove(gone);
        foreach (var key in _store.Keys)
        {
            var profile = _store[key];
            // A card is built only for an unseen key; existing cards are updated in place below.
            if (!_cards.TryGetValue(key, out var card)) _cards[key] = card = new InstanceCardModel(_store.BasicOf(key));
            card.Basic = _store.BasicOf(key);
            card.IsPinned = profile.IsPinned;
            card.Tags = profile.Tags.ToList();
            card.LastPlayedAt = profile.LastPlayedAt;
            card.State = _launcher.StateOf(key);
        }
        TotalInstanceCount = _cards.Count;
        // Each filter gets the current cards and a callback that hooks OnOptionChanged to an
        // option, so toggling an option reruns Apply.
        foreach (var filter in AvailableFilters) filter.Update(_cards.Values, option => option.PropertyChanged += OnOptionChanged);
        Apply();
    }

    private void OnOptionChanged(object? sender, PropertyChangedEventArgs e) => Apply();

    private void Apply()
    {
        var keyword = FilterKeyword.Trim();
        var shown = _cards.Values
            .Where(x => x.Basic.Name.Contains(keyword, StringComparison.CurrentCultureIgnoreCase))
            .Where(x => AvailableFilters.All(f => f.Matches(x)));
        // Any index other than 1 sorts by last played. For example, A played yesterday, B never
        // played (null becomes MinValue) and C played today give C, A, B; equal times fall back to
        // name order.
        shown = OrderByIndex == 1
            ? shown.OrderBy(x => x.Basic.Name, StringComparer.CurrentCultureIgnoreCase)
            : shown.OrderByDescending(x => x.LastPlayedAt ?? DateTimeOffset.MinValue)
                .ThenBy(x => x.Basic.Name, StringComparer.CurrentCultureIgnoreCase);
        // The collection is get-only and bound, so it is cleared and refilled instead of replaced.
        FilteredInstances.Clear();
        foreach (var card in shown) FilteredInstances.Add(card);
        OnPropertyChanged(nameof(IsFilterActive));
    }

    [RelayCommand]
    private void FilterClearSelection()
    {
        // Each deselection raises PropertyChanged through OnOptionChanged, so Apply runs once per
        // option that changes.
        foreach (var option in AvailableFilters.SelectMany(x => x.Options)) option.IsSelected = false;
    }

    /// <summary>A new instance from a name, game version and loader, or from a modpack archive.</summary>
    [RelayCommand]
    private async Task AddInstance()
    {
        var dialog = new NewInstanceDialog();
        // Choices load while the dialog is open and are not awaited; repository failures are
        // caught inside LoadChoicesAsync.
        _ = LoadChoicesAsync(dialog.Model);
        if (!await _overlay.PopDialog(dialog)) return;
        var model = dialog.Model;
        try
        {
            // A blank modpack path means creating from name, version and loader; otherwise the
            // trimmed path is imported under the given name.
            var key = string.IsNullOrWhiteSpace(model.ModpackPath)
                ? _store.Create(model.Name, model.Version!, model.Loader?.LoaderId)
                : _store.Import(model.ModpackPath.Trim(), model.Name);
            _notification.PopMessage(_store[key].Name, Texts.MainWindow_InstanceInstallingSuccessNotificationMessage.Current(),
                GrowlLevel.Success);
        }
        catch (ArgumentException)
        {
            // An ArgumentException from Create or Import is reported with the prompt asking for a
            // name.
            _notification.PopMessage(Texts.MainWindow_InstanceInstallingDangerNotificationTitle.Current(),
                Texts.InstancePropertiesPage_RequestNamePrompt.Current(), GrowlLevel.Danger);
        }
        catch (Exception e)
        {
            // An InvalidDataException gets the unrecognised-archive hint, and any other failure
            // shows its own message.
            _notification.PopMessage(Texts.NewInstancePage_ImportDangerNotificationTitle.Current(),
                e is InvalidDataException ? Texts.ModpackImporterDialog_UnrecognizedHint.Current() : e.Message, GrowlLevel.Danger);
        }
        // Runs after success and failure alike, and also after a success notification.
        Refresh();
    }

    /// <summary>Offers the game versions and loaders the repositories know of; typing a version still works without them.</summary>
    private async Task LoadChoicesAsync(NewInstanceModel model)
    {
        try
        {
            var repositories = await _client.GetRepositoriesAsync();
            // Versions are de-duplicated, then sorted newest first; unparsable strings sort as an
            // empty Version and end up last. For example, 1.8.9, snapshot and 1.20.1 become
            // 1.20.1, 1.8.9, snapshot.
            foreach (var version in repositories.SelectMany(x => x.Versions).Distinct()
                         .OrderByDescending(x => System.Version.TryParse(x, out var parsed) ? parsed : new Version()))
                model.Versions.Add(version);
            // Loaders are de-duplicated by LoaderId, keeping the first one seen.
            foreach (var loader in repositories.SelectMany(x => x.Loaders).DistinctBy(x => x.LoaderId))
                model.Loaders.Add(loader);
        }
        catch (RepositoryException)
        {
        }
    }

    [RelayCommand]
    private void NewInstance() => _navigation.Navigate("MarketplaceModpacksPage");

    /// <summary>Opens the modal that migrates instances from another launcher's folder; the list is read again after.</summary>
    [RelayCommand]
    private void LegacyMigrate() => _overlay.PopModal<MigrateModal>((Action)Refresh);

    [RelayCommand]
    private void SelectInstance(string key) => _navigation.Navigate(typeof(InstancePage), new InstancePageTarget(key));

    [RelayCommand]
    private void OpenSetupScreen(string key) =>
        _navigation.Navigate(typeof(InstancePage), new InstancePageTarget(key, "InstanceSetupPage"));

    [RelayCommand]
    private void OpenProperties(string key) =>
        _navigation.Navigate(typeof(InstancePage), new InstancePageTarget(key, "InstancePropertiesPage"));

    /// <summary>
    /// Concurrent executions let several instances be played at once; the later Refresh picks up
    /// whatever the profile now holds, such as LastPlayedAt.
    /// </summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task Play(string key)
    {
        await _actions.PlayAsync(key);
        Refresh();
    }

    /// <summary>
    /// Like Play, several deployments may run at the same time.
    /// </summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private Task Deploy(string key) => _actions.DeployAsync(key);

    [RelayCommand]
    private Task ExportModpack(string key) => _actions.ExportAsync(key);

    [RelayCommand]
    private Task OpenFolder(string key) => _actions.OpenFolderAsync(key);

    [RelayCommand]
    private async Task EditTags(string key)
    {
        var dialog = new TagsEditorDialog(_store[key].Tags);
        if (!await _overlay.PopDialog(dialog)) return;
        // The tags are copied into a new list, saved to the store, and then shown through Refresh.
        _store[key].Tags = dialog.Tags.ToList();
        _store.Save(key);
        Refresh();
    }

    [RelayCommand]
    private void Pin(string key) => SetPinned(key, true);

    [RelayCommand]
    private void Unpin(string key) => SetPinned(key, false);

    /// <summary>
    /// Apply does not use IsPinned; it only reaches the cards through Refresh for the view to use.
    /// </summary>
    private void SetPinned(string key, bool value)
    {
        _store[key].IsPinned = value;
        _store.Save(key);
        Refresh();
    }
}
