/*
 * Imports instances from another launcher's folder. The user picks a folder layout and a folder
 * (Browse can fill it in), and Scan runs Find on the thread pool, preselecting every candidate
 * without an issue. Scan also subscribes to each candidate so the selection texts and the Migrate
 * command refresh as boxes change. Changing the layout or going Back discards the result. Migrate
 * creates an instance per selected candidate under a free name and copies its game folder into the
 * new build folder. If that fails it removes the instance again, and at the end it calls the
 * callback and closes the modal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ModalModels;

/// <summary>
/// Finds the instances another launcher keeps in a folder (by the layout of the launcher chosen) and
/// makes new instances of those selected, their game folder copied into the new build folder.
/// </summary>
/// <param name="imported">Called after a migration, so the caller can show the new instances.</param>
public partial class MigrateModalModel(InstanceStore store, NotificationService notification, Action? imported = null)
    : ObservableObject
{
    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>
    /// The second value of each pair is a path hint; Find derives its root folder from the kind
    /// itself.
    /// </summary>
    public IReadOnlyList<MigrateLauncherKindModel> LauncherKinds { get; } =
    [
        new(MigrateLauncherKind.MultiMC, "instances/*/instance.cfg"),
        new(MigrateLauncherKind.HMCL, ".minecraft/versions/*/*.json")
    ];

    [ObservableProperty]
    public partial MigrateLauncherKindModel? SelectedLauncherKind { get; set; }

    [ObservableProperty]
    public partial string? SourceDirectory { get; set; }

    [ObservableProperty]
    public partial bool IsScanning { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsAllSelected), nameof(SelectionSummary), nameof(MigrateButtonText))]
    [NotifyCanExecuteChangedFor(nameof(MigrateCommand))]
    public partial MigrateScanResult? ScanResult { get; set; }

    /// <summary>
    /// Candidates carrying an Issue are never selectable, so they are left out of the counts, the
    /// all-toggle and the migration.
    /// </summary>
    private IEnumerable<MigrateInstanceModel> Selectable => ScanResult?.Instances.Where(x => x.Candidate.Issue is null) ?? [];

    private int SelectedCount => Selectable.Count(x => x.IsSelected);

    /// <summary>True when every migratable instance is selected, false when none, null in between; setting it selects all or none.</summary>
    public bool? IsAllSelected
    {
        // Example: 3 selectable with 1 selected gives null; none selectable gives 0 selected and
        // so false.
        get => SelectedCount == 0 ? false : SelectedCount == Selectable.Count() ? true : null;
        set
        {
            // Setting null, like false, deselects everything.
            foreach (var item in Selectable) item.IsSelected = value == true;
        }
    }

    /// <summary>"selected / migratable".</summary>
    public string SelectionSummary => $"{SelectedCount} / {Selectable.Count()}";

    public string MigrateButtonText => $"{Texts.MigrateModal_Title.Current()} ({SelectedCount})";

    /// <summary>
    /// A result scanned under another layout no longer applies, so it is dropped.
    /// </summary>
    partial void OnSelectedLauncherKindChanged(MigrateLauncherKindModel? value) => ScanResult = null;

    [RelayCommand]
    private async Task Browse()
    {
        // The picker needs the desktop main window's storage provider; without one, Browse does
        // nothing.
        if (Application.Current?.ApplicationLifetime is not IClassicDesktopStyleApplicationLifetime { MainWindow: TopLevel top })
            return;
        var folders = await top.StorageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions
        {
            Title = Texts.MigrateModal_DirectoryWatermark.Current()
        });
        if (folders.Count > 0 && folders[0].TryGetLocalPath() is { } path) SourceDirectory = path;
    }

    [RelayCommand]
    private async Task Scan()
    {
        var directory = SourceDirectory?.Trim();
        // The first layout is filled in when none was chosen, even if the empty-folder check below
        // then returns.
        var kind = (SelectedLauncherKind ??= LauncherKinds[0]).Kind;
        if (string.IsNullOrEmpty(directory)) return;
        IsScanning = true;
        try
        {
            var found = await Task.Run(() => Find(kind, directory));
            var items = found.Select(x => new MigrateInstanceModel(x) { IsSelected = x.Issue is null }).ToList();
            // The selection texts are computed from Selectable rather than stored, so any change
            // on an item has to re-announce them.
            foreach (var item in items)
                item.PropertyChanged += (_, _) =>
                {
                    OnPropertyChanged(nameof(IsAllSelected));
                    OnPropertyChanged(nameof(SelectionSummary));
                    OnPropertyChanged(nameof(MigrateButtonText));
                    MigrateCommand.NotifyCanExecuteChanged();
                };
            ScanResult = new MigrateScanResult(items);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            // Only file-access errors are shown here, and the previous ScanResult is kept.
            notification.PopMessage(Texts.MigrateModal_Title.Current(), e.Message, GrowlLevel.Danger);
        }
        finally
        {
            IsScanning = false;
        }
    }

    [RelayCommand]
    private void Back() => ScanResult = null;

    /// <summary>Makes an instance of each selected one (a taken name gets " (2)", " (3)", …), then closes the modal.</summary>
    [RelayCommand(CanExecute = nameof(CanMigrate))]
    private async Task Migrate(Modal? modal)
    {
        // The selection is copied first, before the loop begins creating instances.
        foreach (var candidate in Selectable.Where(x => x.IsSelected).Select(x => x.Candidate).ToList())
        {
            var name = candidate.Name;
            // Example: with "Pack" and "Pack (2)" taken, the name becomes "Pack (3)". The check
            // ignores case and sees instances created earlier in this loop.
            for (var i = 2; store.Keys.Any(k => string.Equals(store[k].Name, name, StringComparison.OrdinalIgnoreCase)); i++)
                name = $"{candidate.Name} ({i})";
            string? key = null;
            try
            {
                key = store.Create(name, candidate.Version, candidate.Loader);
                var build = InstanceStore.BuildFolderOf(key);
                await Task.Run(() => Copy(candidate.GameFolder, build));
                notification.PopMessage(name, Texts.MainWindow_InstanceInstallingSuccessNotificationMessage.Current(),
                    GrowlLevel.Success);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException)
            {
                // Removes the half-made instance. The key is still null when Create itself threw.
                if (key is not null) store.Remove(key);
                notification.PopMessage(Texts.MainWindow_InstanceInstallingDangerNotificationTitle.Current(),
                    $"{candidate.Name}: {e.Message}", GrowlLevel.Danger);
            }
        }
        // Runs even when some or all candidates failed.
        imported?.Invoke();
        modal?.Dismiss();
    }

    private bool CanMigrate() => SelectedCount > 0;

    /// <summary>
    /// The instances kept in the launcher's folder where its hint says (instances/*, .minecraft/versions/*), by name.
    /// </summary>
    public static IReadOnlyList<MigrateCandidate> Find(MigrateLauncherKind kind, string directory)
    {
        // The instance-folder layout looks in "instances"; the other looks in
        // ".minecraft/versions" under the chosen folder.
        var root = Path.Combine(directory, kind == MigrateLauncherKind.MultiMC ? "instances" : Path.Combine(".minecraft", "versions"));
        if (!Directory.Exists(root)) return [];
        var found = kind switch
        {
            MigrateLauncherKind.MultiMC => Directory.GetDirectories(root).Select(FromMultiMc),
            _ => Directory.GetDirectories(root).Select(FromVersionFolder)
        };
        // Subfolders that are not instances come back null and are dropped here.
        return found.OfType<MigrateCandidate>().OrderBy(x => x.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
    }

    /// <summary>A folder with instance.cfg or mmc-pack.json; name from instance.cfg's name=, version and loader from the pack's components.</summary>
    private static MigrateCandidate? FromMultiMc(string folder)
    {
        var config = Path.Combine(folder, "instance.cfg");
        var pack = Path.Combine(folder, "mmc-pack.json");
        if (!File.Exists(config) && !File.Exists(pack)) return null;
        var name = File.Exists(config)
            ? File.ReadLines(config).Select(l => l.Split('=', 2)).FirstOrDefault(p => p is ["name", { Length: > 0 }])?[1].Trim()
            : null;
        // A missing or unreadable pack file gives no components, so the version is unknown.
        var components = (Read(pack)?["components"] as JsonArray ?? []).OfType<JsonObject>().ToList();
        var version = components.FirstOrDefault(c => (string?)c["uid"] == "net.minecraft")?["version"]?.ToString();
        // The ".minecraft" subfolder is preferred over "minecraft". When neither exists the path
        // is still returned, and Copy then copies nothing.
        var game = new[] { ".minecraft", "minecraft" }.Select(x => Path.Combine(folder, x)).FirstOrDefault(Directory.Exists)
                   ?? Path.Combine(folder, ".minecraft");
        return Candidate(name ?? Path.GetFileName(folder), version,
            LoaderOf(components.Select(c => c["uid"]?.ToString() ?? string.Empty)), game);
    }

    /// <summary>
    /// A version folder holding &lt;folder&gt;.json: the game version is its inheritsFrom, else the "game" patch's
    /// version, else its id when that reads as a version; the loader comes from its libraries. The folder is the game folder.
    /// </summary>
    private static MigrateCandidate? FromVersionFolder(string folder)
    {
        var name = Path.GetFileName(folder);
        // A folder without a JSON file of its own name is not an instance.
        if (Read(Path.Combine(folder, $"{name}.json")) is not { } json) return null;
        var patches = (json["patches"] as JsonArray ?? []).OfType<JsonObject>().ToList();
        var id = json["id"]?.ToString();
        var version = json["inheritsFrom"]?.ToString()
                      ?? patches.FirstOrDefault(p => (string?)p["id"] == "game")?["version"]?.ToString()
                      ?? (id is not null && Regex.IsMatch(id, @"^\d+\.\d+(\.\d+)?$") ? id : null);
        // Library names from the root and from every patch, plus the patch ids, are all searched
        // for a loader.
        var libraries = new[] { json }.Concat(patches)
            .SelectMany(x => (x["libraries"] as JsonArray ?? []).OfType<JsonObject>())
            .Select(l => l["name"]?.ToString() ?? string.Empty)
            .Concat(patches.Select(p => p["id"]?.ToString() ?? string.Empty));
        return Candidate(name, version, LoaderOf(libraries), folder);
    }

    private static MigrateCandidate Candidate(string name, string? version, string? loader, string game) =>
        new(name, version ?? string.Empty, loader, game, string.IsNullOrWhiteSpace(version) ? MigrateCandidateIssue.Unknown : null);

    /// <summary>The loader id named by component uids or library names (neoforged, quilt-loader, fabric-loader, minecraftforge).</summary>
    private static string? LoaderOf(IEnumerable<string> names)
    {
        var all = names.ToList();
        // The first marker contained in any name wins, so "neoforged" is tried before
        // "minecraftforge". With no match the default tuple gives null. Example: a library
        // "x:fabric-loader:1" gives "fabric".
        return new[] { ("neoforged", "neoforge"), ("quilt", "quilt"), ("fabric-loader", "fabric"), ("minecraftforge", "forge") }
            .FirstOrDefault(x => all.Any(n => n.Contains(x.Item1, StringComparison.OrdinalIgnoreCase))).Item2;
    }

    private static JsonObject? Read(string path)
    {
        try
        {
            // A file holding JSON that is not an object also gives null.
            return File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)) as JsonObject : null;
        }
        catch (System.Text.Json.JsonException)
        {
            return null;
        }
    }

    /// <summary>Copies the game folder's folders and files, leaving out a version folder's own &lt;folder&gt;.json and .jar.</summary>
    private static void Copy(string source, string target)
    {
        if (!Directory.Exists(source)) return;
        // Only the version folder's top-level <name>.json and <name>.jar are skipped, since the
        // comparison is made on the path relative to the source.
        var own = Path.GetFileName(source);
        foreach (var folder in Directory.EnumerateDirectories(source, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(Path.Combine(target, Path.GetRelativePath(source, folder)));
        foreach (var path in Directory.EnumerateFiles(source, "*", SearchOption.AllDirectories))
        {
            var relative = Path.GetRelativePath(source, path);
            if (relative == $"{own}.json" || relative == $"{own}.jar") continue;
            var destination = Path.Combine(target, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(destination)!);
            // Files already in the target are overwritten.
            File.Copy(path, destination, true);
        }
    }
}
