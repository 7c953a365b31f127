/*
 * Lists one kind of file from an instance's build folder at a time and acts on the rows. Changing
 * SelectedCategory runs Refresh, which rebuilds TreeNodes, the total size and the action list
 * shared by all rows. Each action is a command whose CanExecute reads the selected kind's texts,
 * so toggling is offered only for mods and resource packs, and deleting only for kinds with a
 * confirmation text. Every change on disk ends with Refresh. Changes to Selected run ReadWorld,
 * which fills the world, data pack, player and statistics collections from a single selected world
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentIcons.Common;
using Humanizer;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Controls.DataTemplates;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// A kind of the instance's game files: where under build/ they are (a folder, or one file such as
/// servers.dat), its text key, and the texts of toggling and deleting one where the kind allows it.
/// </summary>
public record InstanceFileCategory(
    string Title,
    string Path,
    bool IsSingleFile = false,
    string? ToggleDanger = null,
    string? DeleteConfirmation = null,
    string? DeleteSuccessTitle = null,
    string? DeleteSuccessMessage = null,
    string? DeleteDanger = null);

/// <summary>The folder shown: its full path on disk.</summary>
public record InstanceFileFolder(string Fullname);

/// <summary>
/// The instance's game files under build/, one kind at a time: lists them, enables and disables
/// mods and resource packs (the .disabled suffix), deletes files after asking, opens a file or its
/// folder with the system, and imports files by copying them into the kind's folder. A world picked
/// alone shows what its own files tell: level.dat, its data packs, its players and their statistics.
/// </summary>
public partial class InstanceFilesPageModel : ObservableObject
{
    private static readonly LanguageManager Texts = LanguageManager.Instance;
    private readonly IServiceProvider _services;
    private readonly NotificationService _notification;
    private readonly OverlayService _overlay;

    public InstanceFilesPageModel(string key, IServiceProvider services, NotificationService notification, OverlayService overlay)
    {
        (Key, _services, _notification, _overlay) = (key, services, notification, overlay);
        // Setting the first kind runs OnSelectedCategoryChanged and so Refresh, which fills the
        // list during construction.
        SelectedCategory = Categories[0];
        // Subscribed after that first Refresh; every later selection change, including the clear
        // inside Refresh, rereads the world.
        Selected.CollectionChanged += (_, _) => ReadWorld();
    }

    public string Key { get; }

    /// <summary>
    /// The list order is the display order, and index 0 (mods) is the default. Titles and the
    /// optional texts are language keys resolved by Text or GetObservable. A null ToggleDanger
    /// disables Enable and Disable, a null DeleteConfirmation disables Delete, and a null
    /// DeleteSuccessTitle makes a successful deletion silent. servers.dat is the only single-file
    /// kind and is read from build/ itself.
    /// </summary>
    public static IReadOnlyList<InstanceFileCategory> Categories { get; } =
    [
        new(LanguageManager.Keys.AssetKind_Mod, "mods", false, LanguageManager.Keys.InstanceFilesPage_ToggleModDangerNotificationTitle,
            LanguageManager.Keys.InstanceFilesPage_DeleteModConfirmationMessage, LanguageManager.Keys.InstanceFilesPage_DeleteModSuccessNotificationTitle,
            LanguageManager.Keys.InstanceFilesPage_DeleteModSuccessNotificationMessage, LanguageManager.Keys.InstanceFilesPage_DeleteModDangerNotificationTitle),
        new(LanguageManager.Keys.AssetKind_ResourcePack, "resourcepacks", false,
            LanguageManager.Keys.InstanceFilesPage_ToggleResourcePackDangerNotificationTitle,
            LanguageManager.Keys.InstanceFilesPage_DeleteResourcePackConfirmationMessage,
            LanguageManager.Keys.InstanceFilesPage_DeleteResourcePackSuccessNotificationTitle,
            LanguageManager.Keys.InstanceFilesPage_DeleteResourcePackSuccessNotificationMessage,
            LanguageManager.Keys.InstanceFilesPage_DeleteResourcePackDangerNotificationTitle),
        new(LanguageManager.Keys.AssetKind_ShaderPack, "shaderpacks"),
        new(LanguageManager.Keys.AssetKind_Save, "saves"),
        new(LanguageManager.Keys.AssetKind_Screenshot, "screenshots", false, null,
            LanguageManager.Keys.InstanceFilesPage_DeleteScreenshotConfirmationMessage, null, null,
            LanguageManager.Keys.InstanceFilesPage_DeleteScreenshotDangerNotificationTitle),
        new(LanguageManager.Keys.AssetKind_Server, "servers.dat", true),
        new(LanguageManager.Keys.AssetKind_Log, "logs")
    ];

    [ObservableProperty]
    public partial InstanceFileCategory SelectedCategory { get; set; }

    [ObservableProperty]
    public partial InstanceFileFolder CurrentFolder { get; set; } = new(string.Empty);

    public ObservableCollection<InstanceFileRowEntry> TreeNodes { get; } = [];

    public ObservableCollection<InstanceFileRowEntry> Selected { get; } = [];

    /// <summary>The size of the files shown, in all.</summary>
    [ObservableProperty]
    public partial string StorageSizeAsHumanReadable { get; set; } = InstanceStorageEntry.Format(0);

    /// <summary>The world picked: the one entry selected, when it is a folder with a level.dat.</summary>
    [ObservableProperty]
    public partial AssetWorldModel? SelectedWorld { get; set; }

    public ObservableCollection<AssetWorldDataPackModel> DataPacks { get; } = [];

    public ObservableCollection<AssetWorldPlayerModel> Players { get; } = [];

    [ObservableProperty]
    public partial AssetWorldPlayerModel? SelectedPlayer { get; set; }

    /// <summary>The statistics of the selected player.</summary>
    public ObservableCollection<AssetWorldPlayerStatEntryModel> Statistics { get; } = [];

    partial void OnSelectedCategoryChanged(InstanceFileCategory value) => Refresh();

    partial void OnSelectedPlayerChanged(AssetWorldPlayerModel? value)
    {
        Statistics.Clear();
        // A null player leaves the statistics empty.
        foreach (var statistic in value?.Statistics ?? []) Statistics.Add(statistic);
    }

    /// <summary>Reads the picked world's level.dat, its datapacks/ folder, its playerdata/ and stats/.</summary>
    private void ReadWorld()
    {
        // Everything is reset first, so a selection of zero or several rows, or a folder without
        // level.dat, shows no world.
        SelectedWorld = null;
        SelectedPlayer = null;
        DataPacks.Clear();
        Players.Clear();
        if (Selected is not [var world] || !File.Exists(Path.Combine(world.FullPath, "level.dat"))) return;
        // A failure leaves in place whatever was filled before it.
        try
        {
            // The root must hold a dictionary under Data; a missing entry or another type throws
            // KeyNotFoundException or InvalidCastException, and both are caught below.
            var data = (Dictionary<string, object>)NbtReader.ReadFile(Path.Combine(world.FullPath, "level.dat"))["Data"];
            // Values of any integer type become long, and a missing value reads as 0, so a missing
            // LastPlayed shows the Unix epoch humanized.
            long Number(string key) => data.TryGetValue(key, out var value) ? Convert.ToInt64(value) : 0;
            var folder = Path.GetFileName(world.FullPath);
            // DayTime is split by 24000 into a quotient and a remainder: 50000 gives 2 and 2000.
            var dayTime = Number("DayTime");
            // LevelName falls back to the folder name; the version name is null when Version or
            // its Name is absent.
            SelectedWorld = new AssetWorldModel(world.FullPath, folder, world.PreviewImage, data.GetValueOrDefault("LevelName") as string ?? folder,
                (data.GetValueOrDefault("Version") as Dictionary<string, object>)?.GetValueOrDefault("Name") as string,
                (WorldGameMode)Number("GameType"), (WorldDifficulty)Number("Difficulty"), Number("hardcore") != 0,
                DateTimeOffset.FromUnixTimeMilliseconds(Number("LastPlayed")).Humanize(), Number("Time"), dayTime / 24000, dayTime % 24000,
                Number("allowCommands") != 0);
            var packs = Path.Combine(world.FullPath, "datapacks");
            // Files and folders alike count as data packs. They are ordered case-insensitively,
            // and each is read as a row entry for its name, description and preview.
            if (Directory.Exists(packs))
                foreach (var pack in Directory.EnumerateFileSystemEntries(packs).Order(StringComparer.OrdinalIgnoreCase).Select(x => new InstanceFileRowEntry(x)))
                    DataPacks.Add(new AssetWorldDataPackModel(pack.Filename, pack.Description, pack.PreviewImage));
            var players = Path.Combine(world.FullPath, "playerdata");
            var accounts = _services.GetRequiredService<AccountStore>().Accounts;
            if (Directory.Exists(players))
                foreach (var uuid in Directory.EnumerateFiles(players, "*.dat").Select(Path.GetFileNameWithoutExtension).Order())
                    Players.Add(new AssetWorldPlayerModel(uuid!, accounts.FirstOrDefault(x => x.Uuid == uuid)?.UserName ?? uuid!,
                        ReadStatistics(Path.Combine(world.FullPath, "stats", uuid + ".json"))));
            // Selecting the first player fills Statistics through OnSelectedPlayerChanged; with no
            // players it stays null and Statistics stays empty.
            SelectedPlayer = Players.FirstOrDefault();
        }
        catch (Exception e) when (e is IOException or InvalidDataException or JsonException or UnauthorizedAccessException
                                      or InvalidCastException or KeyNotFoundException or InvalidOperationException)
        {
            // A world whose files cannot be read is listed by its row only.
        }
    }

    /// <summary>stats/&lt;uuid&gt;.json: counts by category ("minecraft:custom"…) and by name.</summary>
    private static List<AssetWorldPlayerStatEntryModel> ReadStatistics(string path) =>
        File.Exists(path) && JsonNode.Parse(File.ReadAllText(path))?["stats"] is JsonObject categories
            ? categories.SelectMany(category => category.Value as JsonObject ?? [],
                                    (category, statistic) => new AssetWorldPlayerStatEntryModel(category.Key, statistic.Key,
                                        statistic.Value!.GetValue<long>()))
                        .ToList()
            : [];

    /// <summary>The folder the kind's files are in (build/ itself for a single-file kind).</summary>
    public string FolderOf(InstanceFileCategory category) =>
        category.IsSingleFile ? InstanceStore.BuildFolderOf(Key) : Path.Combine(InstanceStore.BuildFolderOf(Key), category.Path);

    [RelayCommand]
    private void Refresh()
    {
        // Everything is cleared and the size reset before the folder check, so a missing folder
        // shows an empty list with zero size.
        var folder = FolderOf(SelectedCategory);
        CurrentFolder = new InstanceFileFolder(folder);
        Selected.Clear();
        TreeNodes.Clear();
        StorageSizeAsHumanReadable = InstanceStorageEntry.Format(0);
        if (!Directory.Exists(folder)) return;
        // One action list is shared by all rows. Each entry pairs a language key, an icon and a
        // command, and the command's CanExecute decides per row what is offered.
        var actions = new List<InstanceFileAction>
        {
            new(LanguageManager.Keys.InstanceWorkspacePage_OpenLocationButtonText, Symbol.FolderOpen, OpenFolderCommand),
            new(LanguageManager.Keys.RecipesPage_OpenMenuText, Symbol.Open, OpenCommand),
            new(LanguageManager.Keys.Enum_Enabled, Symbol.Power, EnableCommand),
            new(LanguageManager.Keys.Enum_Disabled, Symbol.Power, DisableCommand),
            new(LanguageManager.Keys.RecipesPage_DeleteMenuText, Symbol.Delete, DeleteCommand)
        };
        // The matching path under the instance's import folder: the same kind subfolder, or the
        // import folder itself for a single-file kind. Each row gets its own file name joined to
        // it.
        var import = SelectedCategory.IsSingleFile
                         ? InstanceStore.ImportFolderOf(Key)
                         : Path.Combine(InstanceStore.ImportFolderOf(Key), SelectedCategory.Path);
        // A single-file kind lists only that one file, and only if it exists.
        IEnumerable<string> paths = SelectedCategory.IsSingleFile
                                        ? [Path.Combine(folder, SelectedCategory.Path)]
                                        : Directory.EnumerateFileSystemEntries(folder);
        // Folders come first (true sorts before false in descending order), then names
        // case-insensitively: a folder b, A.jar and c.jar list as b, A.jar, c.jar.
        foreach (var path in paths.Where(x => File.Exists(x) || Directory.Exists(x))
                                  .OrderByDescending(Directory.Exists)
                                  .ThenBy(Path.GetFileName, StringComparer.OrdinalIgnoreCase))
            TreeNodes.Add(new InstanceFileRowEntry(path, Path.Combine(import, Path.GetFileName(path)), actions));
        // The total is the sum of the listed rows' sizes.
        StorageSizeAsHumanReadable = InstanceStorageEntry.Format(TreeNodes.Sum(x => x.SizeInBytes));
    }

    private static InstanceFileRowEntry? EntryOf(object? parameter) => parameter as InstanceFileRowEntry;

    /// <summary>
    /// Accepts a row or a raw path string; anything else gives null, and the command then does
    /// nothing.
    /// </summary>
    private static string? PathOf(object? parameter) => parameter switch
    {
        InstanceFileRowEntry entry => entry.FullPath,
        string path => path,
        _ => null
    };

    /// <summary>
    /// Only kinds with a ToggleDanger text (mods and resource packs) can be toggled, and only for a
    /// row entry.
    /// </summary>
    private bool CanToggle(object? parameter) => SelectedCategory.ToggleDanger is not null && EntryOf(parameter) is not null;

    private bool CanEnable(object? parameter) => CanToggle(parameter) && EntryOf(parameter) is { IsEnabled: false };

    private bool CanDisable(object? parameter) => CanToggle(parameter) && EntryOf(parameter) is { IsEnabled: true };

    private bool CanDelete(object? parameter) => SelectedCategory.DeleteConfirmation is not null && EntryOf(parameter) is not null;

    /// <summary>Enables a disabled file and disables an enabled one, by the .disabled suffix of its name.</summary>
    [RelayCommand(CanExecute = nameof(CanToggle))]
    private void Toggle(object? parameter)
    {
        if (EntryOf(parameter) is not { } entry) return;
        // Disabling appends the suffix to the full path. Enabling removes as many characters from
        // the end as the suffix has, so a name ending in the suffix gets its earlier name back.
        var target = entry.IsEnabled
                         ? entry.FullPath + InstanceFileRowEntry.DisabledSuffix
                         : entry.FullPath[..^InstanceFileRowEntry.DisabledSuffix.Length];
        try
        {
            // Folders and files are moved with their own calls. A failure is reported with the
            // kind's toggle text and the error message, and the list is refreshed either way.
            if (Directory.Exists(entry.FullPath)) Directory.Move(entry.FullPath, target);
            else File.Move(entry.FullPath, target);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.GetObservable(SelectedCategory.ToggleDanger!)?.Current() ?? string.Empty, e.Message,
                GrowlLevel.Danger);
        }
        Refresh();
    }

    [RelayCommand(CanExecute = nameof(CanEnable))]
    private void Enable(object? parameter) => Toggle(parameter);

    [RelayCommand(CanExecute = nameof(CanDisable))]
    private void Disable(object? parameter) => Toggle(parameter);

    /// <summary>Deletes the file (or folder) once the user confirms.</summary>
    [RelayCommand(CanExecute = nameof(CanDelete))]
    private async Task Delete(object? parameter)
    {
        // The category pattern captures the kind before the await, so the texts used after the
        // dialog belong to the kind that asked.
        if (EntryOf(parameter) is not { } entry || SelectedCategory is not { DeleteConfirmation: { } confirmation } category) return;
        var dialog = new Dialog
        {
            Title = entry.Filename,
            Message = Text(confirmation),
            PrimaryText = Text(LanguageManager.Keys.RecipesPage_DeleteMenuText),
            IsPrimaryButtonVisible = true
        };
        if (!await _overlay.PopDialog(dialog)) return;
        try
        {
            // Folders are deleted recursively. Only kinds with a success title (mods and resource
            // packs) announce success, so screenshots are deleted silently.
            if (Directory.Exists(entry.FullPath)) Directory.Delete(entry.FullPath, true);
            else File.Delete(entry.FullPath);
            if (category.DeleteSuccessTitle is { } title)
                _notification.PopMessage(Text(title), Text(category.DeleteSuccessMessage!), GrowlLevel.Success);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            // Every kind that can reach this point sets DeleteDanger in Categories.
            _notification.PopMessage(Text(category.DeleteDanger!), e.Message, GrowlLevel.Danger);
        }
        Refresh();
    }

    /// <summary>Opens the file (an entry or a path) with the system's program for it.</summary>
    [RelayCommand]
    private async Task Open(object? parameter)
    {
        if (PathOf(parameter) is not { } path) return;
        var launcher = _services.GetRequiredService<MainWindow>().Launcher;
        // Folders and files go to different launcher calls, and a false result is reported with
        // the path as the message.
        var opened = Directory.Exists(path)
                         ? await launcher.LaunchDirectoryInfoAsync(new DirectoryInfo(path))
                         : await launcher.LaunchFileInfoAsync(new FileInfo(path));
        if (!opened)
            _notification.PopMessage(Text(LanguageManager.Keys.InstanceFilesPage_OpenScreenshotDangerNotificationTitle), path,
                GrowlLevel.Danger);
    }

    /// <summary>Opens the folder that holds the file (an entry or a path), or the shown folder without one.</summary>
    [RelayCommand]
    private async Task OpenFolder(object? parameter)
    {
        // Without a parameter the shown folder is opened. It is created first, so a kind folder
        // that does not exist yet can still be opened.
        var folder = PathOf(parameter) is { } path ? Path.GetDirectoryName(path)! : CurrentFolder.Fullname;
        Directory.CreateDirectory(folder);
        if (!await _services.GetRequiredService<MainWindow>().Launcher.LaunchDirectoryInfoAsync(new DirectoryInfo(folder)))
            _notification.PopMessage(Text(LanguageManager.Keys.Shared_FailedToOpenFolderDangerNotificationTitle), folder,
                GrowlLevel.Danger);
    }

    /// <summary>Asks for a file and copies it into the shown folder.</summary>
    [RelayCommand]
    private async Task Import()
    {
        // The picker accepts any file name under the kind's title, and the one chosen path is
        // trimmed and passed on.
        var dialog = new FilePickerDialog(new FilePickerFileType(Text(SelectedCategory.Title)) { Patterns = ["*"] })
        {
            Title = Text(LanguageManager.Keys.AssetImporterDialog_Title)
        };
        if (!await _overlay.PopDialog(dialog)) return;
        ImportFiles([dialog.Path!.Trim()]);
    }

    /// <summary>Copies the files into the shown folder (a single-file kind takes only a file of its name), replacing files of the same name.</summary>
    public void ImportFiles(IEnumerable<string> files)
    {
        // For a single-file kind this is build/ itself, and only a file named exactly like the
        // kind's Path (an ordinal, case-sensitive match) is copied.
        var folder = CurrentFolder.Fullname;
        try
        {
            Directory.CreateDirectory(folder);
            // Paths that are not existing files are skipped. A failure stops the loop, keeps the
            // files already copied, and is reported before the refresh.
            foreach (var file in files.Where(File.Exists))
                if (!SelectedCategory.IsSingleFile || Path.GetFileName(file) == SelectedCategory.Path)
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Text(LanguageManager.Keys.AssetImporterDialog_Title), e.Message, GrowlLevel.Danger);
        }
        Refresh();
    }

    /// <summary>
    /// A key without a text falls back to the key itself.
    /// </summary>
    private static string Text(string key) => Texts.GetObservable(key)?.Current() ?? key;
}
