/*
 * Measures how many bytes are in the data folder, the cache and its packages, libraries, assets
 * and runtimes folders, and in each instance's folder. It also offers two purges: the whole cache,
 * or one idle instance with its files. Measuring runs on a worker thread over a list of instance
 * keys and names copied beforehand. A turn counter drops results from any measuring that a later
 * one has overtaken. Each purge deletes on a worker thread, reports file-system errors as a
 * notification, then measures again whether or not the delete succeeded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// What the data folder holds on disk: in all, in the cache (packages, libraries, assets, runtimes
/// under cache/) and in each instance's folder, measured off the UI thread whenever the page opens
/// and after each purge.
/// </summary>
public partial class MaintenanceStoragePageModel : ObservableObject
{
    private readonly InstanceStore _store;
    private readonly InstanceLauncher _launcher;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;
    /// <summary>
    /// Counts the measurings begun; MeasureAsync compares its own turn with this to tell whether
    /// its result is still the latest.
    /// </summary>
    private int _measuring;

    public MaintenanceStoragePageModel(InstanceStore store, InstanceLauncher launcher, OverlayService overlay,
        NotificationService notification)
    {
        (_store, _launcher, _overlay, _notification) = (store, launcher, overlay, notification);
        // Not awaited: the sizes read zero and the list stays empty until this first measuring
        // finishes.
        _ = MeasureAsync();
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>
    /// Lies inside Program.DataFolder, so its bytes are also counted in TotalSize.
    /// </summary>
    public static string CacheFolder => Path.Combine(Program.DataFolder, "cache");

    [ObservableProperty]
    public partial ulong TotalSize { get; set; }

    [ObservableProperty]
    public partial ulong CacheSize { get; set; }

    [ObservableProperty]
    public partial ulong InstancesSize { get; set; }

    [ObservableProperty]
    public partial ulong PackagesSize { get; set; }

    /// <summary>The package files in the cache.</summary>
    [ObservableProperty]
    public partial int PackagesCount { get; set; }

    [ObservableProperty]
    public partial ulong LibrariesSize { get; set; }

    [ObservableProperty]
    public partial ulong AssetsSize { get; set; }

    [ObservableProperty]
    public partial ulong RuntimesSize { get; set; }

    /// <summary>The instances, largest first.</summary>
    public ObservableCollection<StorageInstanceModel> Instances { get; } = [];

    /// <summary>Deletes the whole cache after asking; what it held is downloaded again when needed.</summary>
    [RelayCommand]
    private async Task PurgeCache()
    {
        var dialog = new Dialog
        {
            Title = Texts.MaintenanceStoragePage_CacheTitle.Current(),
            Message = Texts.MaintenanceStoragePage_PurgeCacheConfirmationMessage.Current(),
            PrimaryText = Texts.MaintenanceStoragePage_PurgeButtonText.Current(),
            IsPrimaryButtonVisible = true
        };
        // A dismissed dialog returns false and leaves everything as it was.
        if (!await _overlay.PopDialog(dialog)) return;
        // Only IO and access errors are caught and shown; any other exception leaves the command
        // before the measuring below.
        try
        {
            await Task.Run(() =>
            {
                if (Directory.Exists(CacheFolder)) Directory.Delete(CacheFolder, true);
            });
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.MaintenanceStoragePage_PurgeCacheDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
        // Runs after a failure too, because a delete that stopped halfway has still removed some
        // files.
        await MeasureAsync();
    }

    /// <summary>Deletes the instance and all its files after asking; refused while it is deploying or running.</summary>
    [RelayCommand]
    private async Task PurgeInstance(StorageInstanceModel instance)
    {
        if (!IsIdle(instance)) return;
        var dialog = new Dialog
        {
            Title = instance.Name,
            Message = Texts.InstancePropertiesPage_DangerZoneSubtitle.Current(),
            PrimaryText = Texts.InstancePropertiesPage_DeleteButtonText.Current(),
            IsPrimaryButtonVisible = true
        };
        // The state and the store are checked again because the instance may have started, or been
        // removed, while the dialog was open.
        if (!await _overlay.PopDialog(dialog) || !IsIdle(instance) || !_store.Contains(instance.Key)) return;
        try
        {
            var folder = InstanceStore.FolderOf(instance.Key);
            await Task.Run(() =>
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            });
            // Removed from the store only after its folder is gone; if the delete throws, the
            // instance stays in the store with whatever files remain.
            _store.Remove(instance.Key);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(instance.Name, e.Message, GrowlLevel.Danger);
        }
        await MeasureAsync();
    }

    /// <summary>
    /// Posts the warning itself, with the instance's name, so each caller only has to return.
    /// </summary>
    private bool IsIdle(StorageInstanceModel instance)
    {
        if (_launcher.StateOf(instance.Key) == InstanceState.Idle) return true;
        _notification.PopMessage(instance.Name, Texts.InstancePropertiesPage_InoperableLabelText.Current(), GrowlLevel.Warning);
        return false;
    }

    /// <summary>Measures on a worker thread and shows the result unless a later measuring has begun.</summary>
    private async Task MeasureAsync()
    {
        // Taken on the calling thread: turns 1 and 2 started close together leave _measuring at 2,
        // so turn 1's late result is dropped at the check below.
        var turn = ++_measuring;
        // Keys and names are copied here so the worker reads only this list and the file system,
        // never the store.
        var instances = _store.Keys.Select(k => (Key: k, _store[k].Name)).ToList();
        var measured = await Task.Run(() => Measure(instances));
        if (turn != _measuring) return;
        TotalSize = measured.Total;
        CacheSize = measured.Cache;
        InstancesSize = measured.Instances;
        PackagesSize = measured.Packages.Size;
        PackagesCount = measured.Packages.Count;
        LibrariesSize = measured.Libraries;
        AssetsSize = measured.Assets;
        RuntimesSize = measured.Runtimes;
        // Rebuilt rather than patched, in the order Measure sorted it.
        Instances.Clear();
        foreach (var instance in measured.Each) Instances.Add(instance);
    }

    /// <summary>
    /// Each folder is walked on its own, so files under cache/ are read for Total, Cache and their
    /// subfolder alike. Instances sort largest first, and equal sizes by name ignoring case: two of
    /// 5 bytes named beta and Alpha list as Alpha, beta.
    /// </summary>
    private static Measurement Measure(List<(string Key, string Name)> instances) =>
        new(SizeOf(Program.DataFolder).Size,
            SizeOf(CacheFolder).Size,
            SizeOf(InstanceStore.Root).Size,
            SizeOf(Path.Combine(CacheFolder, "packages")),
            SizeOf(Path.Combine(CacheFolder, "libraries")).Size,
            SizeOf(Path.Combine(CacheFolder, "assets")).Size,
            SizeOf(Path.Combine(CacheFolder, "runtimes")).Size,
            instances.Select(x => new StorageInstanceModel(x.Key, x.Name, SizeOf(InstanceStore.FolderOf(x.Key)).Size))
                .OrderByDescending(x => x.Size).ThenBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase).ToList());

    /// <summary>The bytes and the number of the files under a folder; links are not followed.</summary>
    private static (ulong Size, int Count) SizeOf(string folder) =>
        InstanceStore.FilesUnder(folder).Aggregate((Size: 0UL, Count: 0), (sum, file) => (sum.Size + (ulong)file.Length, sum.Count + 1));

    /// <summary>
    /// Carries one measuring's results from the worker back to MeasureAsync as a single value;
    /// Packages keeps the file count as well as the bytes.
    /// </summary>
    private sealed record Measurement(
        ulong Total,
        ulong Cache,
        ulong Instances,
        (ulong Size, int Count) Packages,
        ulong Libraries,
        ulong Assets,
        ulong Runtimes,
        List<StorageInstanceModel> Each);
}
