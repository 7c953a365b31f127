/*
 * Lists one instance's snapshots from the store and filters them by search text. For the selected
 * snapshot, it computes on a worker thread how the instance differs from it. Restore and Delete
 * ask first, and Restore also requires the instance to be idle both before and after the question.
 * While a restore runs, IsRestoring disables both commands. Failures in loading, comparing,
 * restoring or deleting become danger notifications instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// The snapshots of an instance, newest first and searchable by label and remark: the selected one's
/// details and how the instance differs from it now; Restore makes the instance the snapshot's again,
/// Delete removes the snapshot.
/// </summary>
public partial class SnapshotManagementPageModel : ObservableObject
{
    private readonly SnapshotStore _store;
    private readonly InstanceStore _instances;
    private readonly InstanceLauncher _launcher;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;
    /// <summary>
    /// Every snapshot as last loaded; Snapshots is the filtered view of it. It stays empty if the
    /// first load fails.
    /// </summary>
    private IReadOnlyList<SnapshotManifest> _all = [];

    public SnapshotManagementPageModel(string key, SnapshotStore store, InstanceStore instances, InstanceLauncher launcher,
        OverlayService overlay, NotificationService notification)
    {
        (Key, _store, _instances, _launcher, _overlay, _notification) = (key, store, instances, launcher, overlay, notification);
        Load();
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    public string Key { get; }

    /// <summary>Raised with the snapshot's id once it is deleted.</summary>
    public event Action<string>? Deleted;

    /// <summary>The snapshots the search lets through, newest first.</summary>
    public ObservableCollection<SnapshotManifest> Snapshots { get; } = [];

    [ObservableProperty]
    public partial string? SearchText { get; set; }

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(RestoreCommand), nameof(DeleteCommand))]
    public partial SnapshotManifest? Selected { get; set; }

    /// <summary>The selected snapshot's difference from the instance now, once computed.</summary>
    [ObservableProperty]
    public partial SnapshotDiffModel? Diff { get; set; }

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(RestoreCommand), nameof(DeleteCommand))]
    public partial bool IsRestoring { get; set; }

    [ObservableProperty]
    public partial string? RestoreStatus { get; set; }

    partial void OnSearchTextChanged(string? value) => Filter();

    /// <summary>
    /// The task is discarded because ComputeDiffAsync reports its own failures.
    /// </summary>
    partial void OnSelectedChanged(SnapshotManifest? value) => _ = ComputeDiffAsync(value);

    private void Load()
    {
        try
        {
            // On failure the previous list is kept and still filtered.
            _all = _store.ListOf(Key);
        }
        catch (Exception e)
        {
            _notification.PopMessage(Texts.SnapshotManagementPage_LoadSnapshotsDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
        Filter();
    }

    private void Filter()
    {
        // The selection is taken before the list is cleared, so it can be put back if the snapshot
        // still passes the filter.
        var (kept, text) = (Selected, SearchText?.Trim() ?? string.Empty);
        Snapshots.Clear();
        foreach (var snapshot in _all.Where(x => text.Length == 0
                                                 || (x.Label?.Contains(text, StringComparison.CurrentCultureIgnoreCase) ?? false)
                                                 || (x.Remark?.Contains(text, StringComparison.CurrentCultureIgnoreCase) ?? false)))
            Snapshots.Add(snapshot);
        // A snapshot filtered out loses the selection, and OnSelectedChanged then clears the diff.
        Selected = kept is not null && Snapshots.Contains(kept) ? kept : null;
    }

    private async Task ComputeDiffAsync(SnapshotManifest? snapshot)
    {
        // Cleared first, so the old snapshot's diff is never shown beside a new selection.
        Diff = null;
        if (snapshot is null) return;
        try
        {
            var diff = await Task.Run(() => _store.Diff(Key, snapshot));
            // A selection changed during the computation wins, and the older result is dropped.
            if (snapshot == Selected) Diff = diff;
        }
        catch (Exception e)
        {
            _notification.PopMessage(Texts.SnapshotManagementPage_ComputeDiffDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
    }

    /// <summary>
    /// Reads the command parameter, not Selected; both Selected and IsRestoring raise the commands'
    /// CanExecuteChanged so this is asked again.
    /// </summary>
    private bool CanAct(SnapshotManifest? snapshot) => snapshot is not null && !IsRestoring;

    /// <summary>After asking, and only while the instance is idle, makes build/ and the packages the snapshot's.</summary>
    [RelayCommand(CanExecute = nameof(CanAct))]
    private async Task Restore(SnapshotManifest? snapshot)
    {
        // Idleness is checked again after the dialog, because the instance may have been launched
        // while it was open.
        if (snapshot is null || !IsIdle()
            || !await Confirm(Texts.SnapshotManagementPage_RestoreConfirmationTitle.Current(),
                Texts.SnapshotManagementPage_RestoreConfirmationMessage.Current(), Texts.SnapshotManagementPage_RestoreButtonText.Current())
            || !IsIdle())
            return;
        IsRestoring = true;
        // Shows 0 of the snapshot's file count before the first progress report arrives.
        RestoreStatus = string.Format(Texts.SnapshotManagementPage_RestoreProgressStatusFormat.Current(), 0, snapshot.Files.Count);
        try
        {
            // The callback posts to the UI thread, so it may be called from any thread.
            await _store.RestoreAsync(Key, snapshot, (copied, total) => Dispatcher.UIThread.Post(() =>
                RestoreStatus = string.Format(Texts.SnapshotManagementPage_RestoreProgressStatusFormat.Current(), copied, total)));
            _notification.PopMessage(Texts.SnapshotManagementPage_RestoreSuccessNotificationTitle.Current(),
                Texts.SnapshotManagementPage_RestoreSuccessNotificationMessage.Current(), GrowlLevel.Success);
        }
        catch (Exception e)
        {
            _notification.PopMessage(Texts.SnapshotManagementPage_RestoreDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
        finally
        {
            // Cleared in finally, so a failed restore enables the commands again.
            IsRestoring = false;
        }
        // The instance has changed, so the diff for whatever is selected now is computed again.
        await ComputeDiffAsync(Selected);
    }

    /// <summary>After asking, deletes the snapshot.</summary>
    [RelayCommand(CanExecute = nameof(CanAct))]
    private async Task Delete(SnapshotManifest? snapshot)
    {
        // Unlike Restore, no idle check is made here.
        if (snapshot is null
            || !await Confirm(Texts.SnapshotManagementPage_DeleteConfirmationTitle.Current(),
                Texts.SnapshotManagementPage_DeleteConfirmationMessage.Current(), Texts.SnapshotManagementPage_DeleteButtonText.Current()))
            return;
        try
        {
            _store.Delete(Key, snapshot.Id);
            _notification.PopMessage(Texts.SnapshotManagementPage_DeleteSuccessNotificationTitle.Current(),
                Texts.SnapshotManagementPage_DeleteSuccessNotificationMessage.Current(), GrowlLevel.Success);
            // Raised only after the store's delete returned without throwing.
            Deleted?.Invoke(snapshot.Id);
        }
        catch (Exception e)
        {
            _notification.PopMessage(Texts.SnapshotManagementPage_DeleteDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
        // Reloaded after success or failure; Filter then drops the selection if the snapshot is
        // gone.
        Load();
    }

    private bool IsIdle()
    {
        if (_launcher.StateOf(Key) == InstanceState.Idle) return true;
        // The instance's name, read from the instance store, titles the warning.
        _notification.PopMessage(_instances[Key].Name, Texts.InstancePropertiesPage_InoperableLabelText.Current(), GrowlLevel.Warning);
        return false;
    }

    private Task<bool> Confirm(string title, string message, string action) =>
        _overlay.PopDialog(new Dialog { Title = title, Message = message, PrimaryText = action, IsPrimaryButtonVisible = true });
}
