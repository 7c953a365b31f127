using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Humanizer;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

/// <summary>A part of the instance's folder: its text key, its size and, where it is a folder, where.</summary>
public record InstanceStorageEntry(string Title, long Bytes, string? Folder = null)
{
    public string Size => Format(Bytes);

    /// <summary>A size for reading: in bytes up to a kilobyte, and so on (nothing is "0 B", not Humanizer's "0 b" of bits).</summary>
    public static string Format(long bytes) => bytes == 0 ? "0 B" : bytes.Bytes().Humanize();
}

/// <summary>
/// What the instance takes on disk: in all, in its build/ and import/ folders and in its own files
/// (profile, thumbnail), and build/ by kind of game file; measured off the UI thread when the page
/// opens and on refresh.
/// </summary>
public partial class InstanceStoragePageModel : ObservableObject
{
    private readonly IServiceProvider _services;
    private readonly NotificationService _notification;

    public InstanceStoragePageModel(string key, IServiceProvider services, NotificationService notification)
    {
        (Key, _services, _notification) = (key, services, notification);
        Measuring = MeasureAsync();
    }

    public string Key { get; }

    /// <summary>The measuring under way (the last one started).</summary>
    public Task Measuring { get; private set; }

    [ObservableProperty]
    public partial InstanceStorageEntry Total { get; set; } = new(LanguageManager.Keys.MaintenanceStoragePage_TotalLabelText, 0);

    [ObservableProperty]
    public partial IReadOnlyList<InstanceStorageEntry> Folders { get; set; } = [];

    [ObservableProperty]
    public partial IReadOnlyList<InstanceStorageEntry> Breakdown { get; set; } = [];

    [RelayCommand]
    private Task Refresh() => Measuring = MeasureAsync();

    private async Task MeasureAsync()
    {
        var (folder, build, import) = (InstanceStore.FolderOf(Key), InstanceStore.BuildFolderOf(Key), InstanceStore.ImportFolderOf(Key));
        var (total, folders, breakdown) = await Task.Run(() =>
        {
            var whole = InstanceStore.SizeOf(folder);
            var (built, imported) = (InstanceStore.SizeOf(build), InstanceStore.SizeOf(import));
            var kinds = InstanceFilesPageModel.Categories
                                              .Select(x => new InstanceStorageEntry(x.Title, InstanceStore.SizeOf(Path.Combine(build, x.Path)),
                                                          x.IsSingleFile ? build : Path.Combine(build, x.Path)))
                                              .ToList();
            kinds.Add(new InstanceStorageEntry(LanguageManager.Keys.InstanceStoragePage_OtherLabelText, built - kinds.Sum(x => x.Bytes), build));
            IReadOnlyList<InstanceStorageEntry> parts =
            [
                new(LanguageManager.Keys.InstanceStoragePage_BuildFolderLinkText, built, build),
                new(LanguageManager.Keys.InstanceStoragePage_ImportFolderLinkText, imported, import),
                new(LanguageManager.Keys.InstanceStoragePage_AdditionalLabelText, whole - built - imported, folder)
            ];
            return (whole, parts, (IReadOnlyList<InstanceStorageEntry>)kinds);
        });
        Total = Total with { Bytes = total, Folder = folder };
        Folders = folders;
        Breakdown = breakdown;
    }

    /// <summary>Opens the folder (the instance's own without one) in the system's file manager.</summary>
    [RelayCommand]
    private async Task OpenFolder(string? folder)
    {
        folder ??= InstanceStore.FolderOf(Key);
        Directory.CreateDirectory(folder);
        if (!await _services.GetRequiredService<MainWindow>().Launcher.LaunchDirectoryInfoAsync(new DirectoryInfo(folder)))
            _notification.PopMessage(LanguageManager.Instance.InstanceStoragePage_OpenFolderDangerNotificationTitle.Current(), folder,
                GrowlLevel.Danger);
    }
}
