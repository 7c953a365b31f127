using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

/// <summary>What WorkspaceDiffModal shows: the file and the texts of its two copies.</summary>
public record WorkspaceDiffModel(WorkspaceFileModel File, string LiveContent, string ImportContent);

/// <summary>
/// Compares the instance's game folder (build/) with the modpack's imported copies (import/): the
/// Changes tab lists files that differ, are new or are deleted, the Files tab every file. A file is
/// pushed (build/ → import/: apply, overwrite) or pulled (import/ → build/: discard, update), and its
/// two copies are shown side by side in WorkspaceDiffModal.
/// </summary>
public partial class InstanceWorkspacePageModel : ObservableObject
{
    private readonly OverlayService _overlay;

    public InstanceWorkspacePageModel(string key, OverlayService overlay)
    {
        (Key, _overlay) = (key, overlay);
        Refresh();
    }

    public string Key { get; }

    public ObservableCollection<WorkspaceFileModel> Changes { get; } = [];

    public ObservableCollection<WorkspaceFileModel> Files { get; } = [];

    [ObservableProperty]
    public partial WorkspaceFileModel? SelectedFile { get; set; }

    /// <summary>Whether pulling (taking the imported copy) is the suggested action: true for an outdated file.</summary>
    public bool PreferPull => SelectedFile?.Kind == WorkspaceChangeKind.Outdated;

    partial void OnSelectedFileChanged(WorkspaceFileModel? value) => OnPropertyChanged(nameof(PreferPull));

    /// <summary>Rescans both folders; the selection follows its path if it is still there.</summary>
    [RelayCommand]
    private void Refresh()
    {
        var selected = SelectedFile?.Path;
        Changes.Clear();
        Files.Clear();
        foreach (var file in Scan(InstanceStore.BuildFolderOf(Key), InstanceStore.ImportFolderOf(Key)))
        {
            Files.Add(file);
            if (file.Kind != WorkspaceChangeKind.Same) Changes.Add(file);
        }

        SelectedFile = Files.FirstOrDefault(x => x.Path == selected);
    }

    /// <summary>
    /// Every file under import/, and every file under build/ whose top folder import/ also has (the
    /// game's own folders, such as saves and logs, are not part of the modpack unless it ships them).
    /// </summary>
    public static IEnumerable<WorkspaceFileModel> Scan(string build, string import)
    {
        var paths = new SortedSet<string>(StringComparer.Ordinal);
        if (Directory.Exists(import))
        {
            var roots = Directory.EnumerateFileSystemEntries(import).Select(Path.GetFileName).ToHashSet();
            foreach (var file in Directory.EnumerateFiles(import, "*", SearchOption.AllDirectories))
                paths.Add(Relative(import, file));
            if (Directory.Exists(build))
                foreach (var file in Directory.EnumerateFiles(build, "*", SearchOption.AllDirectories))
                    if (roots.Contains(Relative(build, file).Split('/')[0]))
                        paths.Add(Relative(build, file));
        }

        foreach (var path in paths)
        {
            var live = Path.Combine(build, path);
            var copy = Path.Combine(import, path);
            yield return new WorkspaceFileModel(path, live, copy, Compare(live, copy));
        }
    }

    private static string Relative(string root, string file) => Path.GetRelativePath(root, file).Replace('\\', '/');

    public static WorkspaceChangeKind Compare(string live, string import)
    {
        if (!File.Exists(live)) return WorkspaceChangeKind.Deleted;
        if (!File.Exists(import)) return WorkspaceChangeKind.Updated;
        if (File.ReadAllBytes(live).AsSpan().SequenceEqual(File.ReadAllBytes(import))) return WorkspaceChangeKind.Same;
        return File.GetLastWriteTimeUtc(import) > File.GetLastWriteTimeUtc(live)
            ? WorkspaceChangeKind.Outdated
            : WorkspaceChangeKind.Updated;
    }

    /// <summary>The texts of both copies, a missing copy being empty.</summary>
    public static async Task<WorkspaceDiffModel> DiffOf(WorkspaceFileModel file) =>
        new(file,
            File.Exists(file.LivePath) ? await File.ReadAllTextAsync(file.LivePath) : string.Empty,
            File.Exists(file.ImportPath) ? await File.ReadAllTextAsync(file.ImportPath) : string.Empty);

    [RelayCommand]
    private async Task ViewDiff(WorkspaceFileModel? file)
    {
        if (file is null) return;
        _overlay.PopModal(new WorkspaceDiffModal { DataContext = await DiffOf(file) });
    }

    /// <summary>Apply or overwrite: the game folder's copy replaces the imported one.</summary>
    [RelayCommand]
    private void Push(WorkspaceFileModel? file)
    {
        if (file is null) return;
        Copy(file.LivePath, file.ImportPath);
        Refresh();
    }

    /// <summary>Discard or update: the imported copy replaces the game folder's one (a file with no imported copy is removed).</summary>
    [RelayCommand]
    private void Pull(WorkspaceFileModel? file)
    {
        if (file is null) return;
        Copy(file.ImportPath, file.LivePath);
        Refresh();
    }

    /// <summary>Makes <paramref name="target" /> a copy of <paramref name="source" />, or deletes it when the source is missing.</summary>
    private static void Copy(string source, string target)
    {
        if (File.Exists(source))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(source, target, true);
            File.SetLastWriteTimeUtc(target, File.GetLastWriteTimeUtc(source));
        }
        else if (File.Exists(target))
        {
            File.Delete(target);
        }
    }
}
