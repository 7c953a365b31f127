using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using CommunityToolkit.Mvvm.Messaging;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// The instances: instances/&lt;key&gt;/profile.json each, with the game folder build/ and the files
/// a modpack brings along (its overrides) in import/, which deploying copies over build/.
/// Modpack archives (import, export and the repositories' modpacks) are zips holding index.json
/// (name, version, game version, loader and the packages by repository, project and version),
/// an overrides/ folder and optionally icon.png. Each saved profile is announced as an
/// <see cref="InstanceProfileSavedMessage" />.
/// </summary>
public class InstanceStore
{
    public const string IndexEntry = "index.json";
    public const string OverridesEntry = "overrides/";
    public const string IconEntry = "icon.png";

    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };
    private static readonly JsonSerializerOptions IndexOptions = new(JsonSerializerDefaults.Web) { WriteIndented = true };

    private static readonly EnumerationOptions AllFiles = new()
    {
        RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint
    };
    private readonly Dictionary<string, InstanceProfile> _profiles = new(StringComparer.OrdinalIgnoreCase);

    public InstanceStore()
    {
        if (!Directory.Exists(Root)) return;
        foreach (var folder in Directory.GetDirectories(Root))
        {
            var path = Path.Combine(folder, "profile.json");
            try
            {
                if (File.Exists(path) && JsonSerializer.Deserialize<InstanceProfile>(File.ReadAllText(path)) is { } profile)
                    _profiles[Path.GetFileName(folder)] = profile;
            }
            catch (JsonException)
            {
                // A profile that cannot be read is left alone on disk and not listed.
            }
        }
    }

    public static string Root => Path.Combine(Program.DataFolder, "instances");

    public IReadOnlyCollection<string> Keys => _profiles.Keys;

    public InstanceProfile this[string key] =>
        _profiles.TryGetValue(key, out var profile)
            ? profile
            : throw new KeyNotFoundException(LanguageManager.Instance.InstancePage_KeyNotFoundExceptionMessage.Current());

    public bool Contains(string key) => _profiles.ContainsKey(key);

    /// <summary>Deletes the instance's folder and forgets the instance.</summary>
    public void Remove(string key)
    {
        if (Directory.Exists(FolderOf(key))) Directory.Delete(FolderOf(key), true);
        _profiles.Remove(key);
    }

    public static string FolderOf(string key) => Path.Combine(Root, key);
    public static string BuildFolderOf(string key) => Path.Combine(Root, key, "build");
    public static string ImportFolderOf(string key) => Path.Combine(Root, key, "import");

    /// <summary>The files under a folder and all its subfolders (none where it is missing); links are not followed.</summary>
    public static IEnumerable<FileInfo> FilesUnder(string folder) =>
        Directory.Exists(folder) ? new DirectoryInfo(folder).EnumerateFiles("*", AllFiles) : [];

    /// <summary>The bytes of a file, or of the files under a folder (<see cref="FilesUnder" />).</summary>
    public static long SizeOf(string path) => File.Exists(path) ? new FileInfo(path).Length : FilesUnder(path).Sum(x => x.Length);

    public InstanceBasicModel BasicOf(string key)
    {
        var profile = this[key];
        return new InstanceBasicModel(key, profile.Name, profile.Version, profile.Loader, profile.Source,
            profile.Thumbnail is { } thumbnail ? Path.Combine(FolderOf(key), thumbnail) : null);
    }

    public void Save(string key)
    {
        Directory.CreateDirectory(BuildFolderOf(key));
        File.WriteAllText(Path.Combine(FolderOf(key), "profile.json"), JsonSerializer.Serialize(this[key], Options));
        WeakReferenceMessenger.Default.Send(new InstanceProfileSavedMessage(key));
    }

    /// <summary>Throws ArgumentException for an empty name or one another instance has.</summary>
    public string Create(string name, string version, string? loader, InstanceSource? source = null) =>
        Add(new InstanceProfile
        {
            Name = name.Trim(), Version = version.Trim(), Loader = string.IsNullOrWhiteSpace(loader) ? null : loader,
            Source = source, CreatedAt = DateTimeOffset.Now
        });

    /// <summary>
    /// Makes an instance of a modpack archive, named as given or else as the modpack; throws
    /// InvalidDataException when the file is not one.
    /// </summary>
    public string Import(string archive, string? name = null, InstanceSource? source = null)
    {
        using var zip = ZipFile.OpenRead(archive);
        var index = ReadIndex(zip);
        var key = Add(new InstanceProfile
        {
            Name = (string.IsNullOrWhiteSpace(name) ? index.Name : name).Trim(),
            Version = index.GameVersion,
            Loader = index.Loader,
            Source = source,
            Packages = index.Packages.Select(p => new InstancePackage
            {
                Label = p.Label, ProjectId = p.ProjectId, VersionId = p.VersionId, Source = index.Name
            }).ToList(),
            CreatedAt = DateTimeOffset.Now
        });
        var import = ImportFolderOf(key);
        foreach (var entry in zip.Entries)
        {
            string target;
            if (entry.FullName == IconEntry)
            {
                target = Path.GetFullPath(Path.Combine(FolderOf(key), IconEntry));
                this[key].Thumbnail = IconEntry;
            }
            else if (entry.FullName.StartsWith(OverridesEntry) && !entry.FullName.EndsWith('/'))
                target = Path.GetFullPath(Path.Combine(import, entry.FullName[OverridesEntry.Length..]));
            else continue;
            if (!target.StartsWith(Path.GetFullPath(FolderOf(key)) + Path.DirectorySeparatorChar)) continue;
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            entry.ExtractToFile(target, true);
        }
        Save(key);
        return key;
    }

    /// <summary>Writes the instance as a modpack archive of its enabled packages.</summary>
    public void Export(string key, string archive, string name, string? version)
    {
        var profile = this[key];
        var index = new ModpackIndex(name, version, profile.Version, profile.Loader,
            profile.Packages.Where(p => p.IsEnabled).Select(p => new ModpackPackage(p.Label, p.ProjectId, p.VersionId)).ToList());
        using var file = File.Create(archive);
        using var zip = new ZipArchive(file, ZipArchiveMode.Create);
        using (var writer = new StreamWriter(zip.CreateEntry(IndexEntry).Open(), new UTF8Encoding(false)))
            writer.Write(JsonSerializer.Serialize(index, IndexOptions));
        var import = ImportFolderOf(key);
        if (Directory.Exists(import))
            foreach (var path in Directory.EnumerateFiles(import, "*", SearchOption.AllDirectories))
                zip.CreateEntryFromFile(path, OverridesEntry + Path.GetRelativePath(import, path).Replace('\\', '/'));
        if (BasicOf(key).Thumbnail is { } thumbnail && File.Exists(thumbnail))
            zip.CreateEntryFromFile(thumbnail, IconEntry);
    }

    private string Add(InstanceProfile profile)
    {
        if (profile.Name.Length == 0 || _profiles.Values.Any(x => string.Equals(x.Name, profile.Name, StringComparison.OrdinalIgnoreCase)))
            throw new ArgumentException($"'{profile.Name}' is empty or taken", nameof(profile));
        var stem = string.Join('-', new string(profile.Name.Select(c => char.IsLetterOrDigit(c) ? char.ToLowerInvariant(c) : ' ').ToArray())
            .Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (stem.Length == 0) stem = "instance";
        var key = stem;
        for (var i = 2; _profiles.ContainsKey(key) || Directory.Exists(FolderOf(key)); i++) key = $"{stem}-{i}";
        _profiles[key] = profile;
        Save(key);
        return key;
    }

    private static ModpackIndex ReadIndex(ZipArchive zip)
    {
        try
        {
            using var stream = zip.GetEntry(IndexEntry)?.Open() ?? throw new InvalidDataException($"{IndexEntry} is missing");
            var index = JsonSerializer.Deserialize<ModpackIndex>(stream, IndexOptions);
            return index is { Name.Length: > 0, GameVersion.Length: > 0, Packages: not null }
                   && index.Packages.All(p => p is { Label.Length: > 0, ProjectId.Length: > 0 })
                ? index
                : throw new InvalidDataException($"{IndexEntry} lacks the name, game version or packages");
        }
        catch (JsonException e)
        {
            throw new InvalidDataException($"{IndexEntry} is not readable", e);
        }
    }

    private record ModpackIndex(string Name, string? Version, string GameVersion, string? Loader, List<ModpackPackage> Packages);

    private record ModpackPackage(string Label, string ProjectId, string? VersionId);
}

public record InstanceProfileSavedMessage(string Key);
