using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Services;

/// <summary>What snapshots/&lt;key&gt;/&lt;id&gt;/manifest.json says of a snapshot.</summary>
public record SnapshotManifest(
    string Id,
    string? Label,
    string? Remark,
    DateTimeOffset CreatedAt,
    string GameVersion,
    string Loader,
    int PackageCount,
    int FileCount,
    long TotalSize,
    IReadOnlyList<FilePartitionModel> Partitions,
    IReadOnlyList<SnapshotFileModel> Files,
    IReadOnlyList<InstancePackage> Packages);

/// <summary>
/// Snapshots of instances: copies of an instance's build/ folder in snapshots/&lt;key&gt;/&lt;id&gt;/build/,
/// each with a manifest.json beside it.
/// </summary>
public class SnapshotStore(InstanceStore instances)
{
    public const string ManifestFile = "manifest.json";

    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };

    public static string Root => Path.Combine(Program.DataFolder, "snapshots");

    public static string FolderOf(string key) => Path.Combine(Root, key);

    /// <summary>The instance's snapshots, newest first; a folder without a readable manifest is left out.</summary>
    public IReadOnlyList<SnapshotManifest> ListOf(string key)
    {
        if (!Directory.Exists(FolderOf(key))) return [];
        var list = new List<SnapshotManifest>();
        foreach (var folder in Directory.GetDirectories(FolderOf(key)))
        {
            var path = Path.Combine(folder, ManifestFile);
            try
            {
                if (File.Exists(path) && JsonSerializer.Deserialize<SnapshotManifest>(File.ReadAllText(path)) is { } manifest)
                    list.Add(manifest);
            }
            catch (JsonException)
            {
                // Not a snapshot that can be read; left alone on disk.
            }
        }
        return list.OrderByDescending(x => x.CreatedAt).ToList();
    }

    /// <summary>
    /// Scans the instance's build/ folder: files partitioned into those the modpack brought (the same
    /// path in import/) and local ones, each by kind of game file; reports (scanned, total) as it goes.
    /// </summary>
    public SnapshotTakenModel Take(string key, Action<int, int>? progress = null)
    {
        var profile = instances[key];
        var (build, import) = (InstanceStore.BuildFolderOf(key), InstanceStore.ImportFolderOf(key));
        var files = InstanceStore.FilesUnder(build).ToArray();
        var scanned = new List<(SnapshotFileModel File, string Partition, string Category)>(files.Length);
        foreach (var file in files)
        {
            var relative = Path.GetRelativePath(build, file.FullName).Replace('\\', '/');
            var partition = File.Exists(Path.Combine(import, relative))
                                ? LanguageManager.Keys.InstanceFilesPage_SourceImportText
                                : LanguageManager.Keys.InstanceFilesPage_SourceLocalText;
            scanned.Add((new SnapshotFileModel(relative, file.Length), partition, CategoryOf(relative)));
            progress?.Invoke(scanned.Count, files.Length);
        }
        var partitions = scanned.GroupBy(x => x.Partition)
                                .OrderBy(x => x.Key == LanguageManager.Keys.InstanceFilesPage_SourceImportText)
                                .Select(p => new FilePartitionModel(p.Key, p.Count(), p.Sum(x => x.File.Size),
                                            p.GroupBy(x => x.Category)
                                             .Select(c => new FileCategoryEntryModel(c.Key, c.Count(), c.Sum(x => x.File.Size)))
                                             .OrderByDescending(c => c.TotalSize)
                                             .ToList()))
                                .ToList();
        return new SnapshotTakenModel(scanned.Count, scanned.Sum(x => x.File.Size), partitions, profile.Version,
            profile.Loader ?? LanguageManager.Instance.Enum_Vanilla.Current(), profile.Packages.Count,
            scanned.Select(x => x.File).ToList(), [.. profile.Packages]);
    }

    /// <summary>
    /// Copies the scanned files into a new snapshot and writes its manifest; reports the files copied.
    /// Returns the snapshot's id. A file gone since the scan fails the creation and leaves nothing behind.
    /// </summary>
    public string Create(string key, SnapshotTakenModel snapshot, string? label, string? remark, Action<int>? progress = null)
    {
        var now = DateTimeOffset.Now;
        var id = now.ToString("yyyyMMddHHmmssfff");
        var folder = Path.Combine(FolderOf(key), id);
        for (var i = 2; Directory.Exists(folder); i++) folder = Path.Combine(FolderOf(key), $"{id}-{i}");
        id = Path.GetFileName(folder);
        var (build, copy) = (InstanceStore.BuildFolderOf(key), Path.Combine(folder, "build"));
        try
        {
            for (var i = 0; i < snapshot.Files.Count; i++)
            {
                var target = Path.Combine(copy, snapshot.Files[i].Path);
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                File.Copy(Path.Combine(build, snapshot.Files[i].Path), target);
                progress?.Invoke(i + 1);
            }
            Directory.CreateDirectory(folder);
            var manifest = new SnapshotManifest(id, string.IsNullOrWhiteSpace(label) ? null : label.Trim(),
                string.IsNullOrWhiteSpace(remark) ? null : remark.Trim(), now, snapshot.GameVersion, snapshot.Loader,
                snapshot.PackageCount, snapshot.FileCount, snapshot.TotalSize, snapshot.Partitions, snapshot.Files,
                snapshot.Packages);
            File.WriteAllText(Path.Combine(folder, ManifestFile), JsonSerializer.Serialize(manifest, Options));
            return id;
        }
        catch
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            throw;
        }
    }

    /// <summary>
    /// What changed since the snapshot: files (by path) in build/ now and not in the snapshot and the
    /// other way round, and the same for the profile's packages (by repository, project and version).
    /// </summary>
    public SnapshotDiffModel Diff(string key, SnapshotManifest snapshot)
    {
        var build = InstanceStore.BuildFolderOf(key);
        var files = InstanceStore.FilesUnder(build)
                    .Select(f => Path.GetRelativePath(build, f.FullName).Replace('\\', '/'))
                    .ToHashSet();
        var snapshotFiles = snapshot.Files.Select(x => x.Path).ToHashSet();
        var packages = instances[key].Packages.Select(p => (p.Label, p.ProjectId, p.VersionId)).ToHashSet();
        var snapshotPackages = snapshot.Packages.Select(p => (p.Label, p.ProjectId, p.VersionId)).ToHashSet();
        return new SnapshotDiffModel(files.Except(snapshotFiles).Count(), snapshotFiles.Except(files).Count(),
            packages.Except(snapshotPackages).Count(), snapshotPackages.Except(packages).Count());
    }

    /// <summary>
    /// Makes build/ and the profile's packages the snapshot's: build/ is emptied and the snapshot's files
    /// copied into it on a worker thread, reporting (copied, total); then the profile is saved with the
    /// snapshot's packages.
    /// </summary>
    public async Task RestoreAsync(string key, SnapshotManifest snapshot, Action<int, int>? progress = null)
    {
        var (build, copy) = (InstanceStore.BuildFolderOf(key), Path.Combine(FolderOf(key), snapshot.Id, "build"));
        await Task.Run(() =>
        {
            if (Directory.Exists(build)) Directory.Delete(build, true);
            for (var i = 0; i < snapshot.Files.Count; i++)
            {
                var target = Path.Combine(build, snapshot.Files[i].Path);
                Directory.CreateDirectory(Path.GetDirectoryName(target)!);
                File.Copy(Path.Combine(copy, snapshot.Files[i].Path), target);
                progress?.Invoke(i + 1, snapshot.Files.Count);
            }
        });
        instances[key].Packages = [.. snapshot.Packages];
        instances.Save(key);
    }

    public void Delete(string key, string id) => Directory.Delete(Path.Combine(FolderOf(key), id), true);

    private static string CategoryOf(string relative)
    {
        var top = relative.Split('/')[0];
        var single = !relative.Contains('/');
        return InstanceFilesPageModel.Categories
                                     .FirstOrDefault(c => c.IsSingleFile ? single && c.Path == top : !single && c.Path == top)
                                     ?.Title
               ?? LanguageManager.Keys.InstanceStoragePage_OtherLabelText;
    }
}
