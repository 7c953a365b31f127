/*
 * Scans an instance's mod jars for the mod jars they embed. Scan lists the *.jar files directly in
 * the instance's build mods folder in name order and reads them one at a time on the thread pool.
 * Each jar is opened as a zip and searched recursively for nested jars, whose metadata is read.
 * Cancel trips the token that Scan keeps in _scan between jars. After a full pass, mods are
 * flagged as duplicates by identity across all embedded finds and against the top-level jars, and
 * the entries, counts and state are published together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ModalModels;

/// <summary>
/// Idle is the state before the first scan and after a cancelled one. Empty means a scan finished
/// with nothing embedded.
/// </summary>
public enum JarInJarScanState { Idle, Scanning, Empty, Result }

/// <summary>
/// Scans the jars of an instance's build/mods folder for the mod jars they embed under
/// META-INF/jars or META-INF/jarjar (and those embedded in turn), reading each one's id, name and
/// version from its fabric.mod.json, quilt.mod.json or META-INF/mods.toml.
/// </summary>
/// <param name="key">The instance's key.</param>
public partial class JarInJarScannerWidgetModalModel(string key) : ObservableObject
{
    private static readonly string[] EmbeddedFolders = ["META-INF/jars/", "META-INF/jarjar/"];
    private readonly List<HiddenModEntry> _entries = [];
    /// <summary>
    /// Holds a token source only while Scan runs, so Cancel does nothing otherwise.
    /// </summary>
    private CancellationTokenSource? _scan;

    [ObservableProperty]
    public partial JarInJarScanState State { get; set; }

    [ObservableProperty]
    public partial int TotalCount { get; set; }

    [ObservableProperty]
    public partial int ScannedCount { get; set; }

    [ObservableProperty]
    public partial string? CurrentFile { get; set; }

    [ObservableProperty]
    public partial int JarCount { get; set; }

    [ObservableProperty]
    public partial int HiddenModCount { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(HasDuplicates))]
    public partial int DuplicateCount { get; set; }

    public bool HasDuplicates => DuplicateCount > 0;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(FilteredEntries))]
    public partial string? SearchText { get; set; }

    /// <summary>
    /// Matches the trimmed search text, ignoring case, against any of five fields; null fields
    /// never match. Example: " lib " matches a DisplayName of "MyLib".
    /// </summary>
    public IEnumerable<HiddenModEntry> FilteredEntries =>
        string.IsNullOrWhiteSpace(SearchText)
            ? _entries
            : _entries.Where(x => new[] { x.DisplayName, x.ModId, x.Version, x.FileName, x.ContainerName }
                                .Any(f => f?.Contains(SearchText.Trim(), StringComparison.OrdinalIgnoreCase) == true));

    [RelayCommand]
    private async Task Scan()
    {
        var folder = Path.Combine(InstanceStore.BuildFolderOf(key), "mods");
        // A missing mods folder gives zero jars, and the scan ends in Empty.
        var jars = Directory.Exists(folder)
            ? Directory.GetFiles(folder, "*.jar").Order(StringComparer.OrdinalIgnoreCase).ToArray()
            : [];
        // The source is disposed when Scan returns, and _scan is cleared in the finally so a late
        // Cancel touches nothing.
        using var scan = _scan = new CancellationTokenSource();
        TotalCount = jars.Length;
        ScannedCount = 0;
        State = JarInJarScanState.Scanning;
        var found = new List<(EmbeddedMod Mod, string Container)>();
        try
        {
            foreach (var jar in jars)
            {
                // Cancelling takes effect between jars. A jar already being read by ScanFile is
                // finished first, because ScanFile is not given the token.
                scan.Token.ThrowIfCancellationRequested();
                CurrentFile = Path.GetFileName(jar);
                found.AddRange(await Task.Run(() => ScanFile(jar), scan.Token));
                ScannedCount++;
            }
        }
        catch (OperationCanceledException)
        {
            // A cancelled scan returns without touching the previous entries or counts.
            State = JarInJarScanState.Idle;
            return;
        }
        finally
        {
            _scan = null;
        }

        // A mod is a duplicate when its id (or file name) shows up more than once among the
        // embedded jars, or is also placed as a jar of its own.
        var own = jars.Select(j => ReadMod(j, Path.GetFileName(j)).Identity).ToHashSet(StringComparer.OrdinalIgnoreCase);
        // Example: two embedded jars with ids "lib" and "LIB" group into one count of 2, so both
        // are flagged. A lone embedded "gson" is flagged only when a top-level jar's identity is
        // also "gson".
        var counts = found.GroupBy(x => x.Mod.Identity, StringComparer.OrdinalIgnoreCase)
                          .ToDictionary(g => g.Key, g => g.Count(), StringComparer.OrdinalIgnoreCase);
        _entries.Clear();
        _entries.AddRange(found.Select(x => new HiddenModEntry(x.Mod.Name, x.Mod.Id, x.Mod.Version, x.Mod.Path, x.Container,
                                                               counts[x.Mod.Identity] > 1 || own.Contains(x.Mod.Identity))));
        JarCount = jars.Length;
        HiddenModCount = _entries.Count;
        DuplicateCount = _entries.Count(x => x.Duplicate);
        // FilteredEntries is computed from _entries, which raises no change events itself, so it
        // is announced here.
        OnPropertyChanged(nameof(FilteredEntries));
        State = _entries.Count == 0 ? JarInJarScanState.Empty : JarInJarScanState.Result;
    }

    [RelayCommand]
    private void Cancel() => _scan?.Cancel();

    private record EmbeddedMod(string Path, string Name, string? Id, string? Version)
    {
        /// <summary>
        /// Example: with no id, "META-INF/jars/foo-1.0.jar" has the identity "foo-1.0".
        /// </summary>
        public string Identity => Id ?? System.IO.Path.GetFileNameWithoutExtension(Path);
    }

    /// <summary>The mods embedded in a jar file, with the name of the jar that directly carries each.</summary>
    private static List<(EmbeddedMod, string)> ScanFile(string path)
    {
        var found = new List<(EmbeddedMod, string)>();
        try
        {
            using var archive = ZipFile.OpenRead(path);
            // Mods found directly inside this jar are credited to its file name.
            Collect(archive, Path.GetFileName(path), found);
        }
        catch (Exception e) when (e is InvalidDataException or IOException)
        {
            // Not a readable zip: it embeds nothing that can be listed.
        }
        return found;
    }

    private static void Collect(ZipArchive archive, string container, List<(EmbeddedMod, string)> found)
    {
        // Any .jar entry whose path starts with either folder matches, at any depth below it,
        // ignoring case.
        foreach (var entry in archive.Entries.Where(e => EmbeddedFolders.Any(f => e.FullName.StartsWith(f, StringComparison.OrdinalIgnoreCase))
                                                         && e.FullName.EndsWith(".jar", StringComparison.OrdinalIgnoreCase)))
        {
            // The nested jar is read whole into memory and rewound so it can be opened as a zip in
            // its own right.
            using var buffer = new MemoryStream();
            using (var stream = entry.Open()) stream.CopyTo(buffer);
            buffer.Position = 0;
            try
            {
                using var inner = new ZipArchive(buffer, ZipArchiveMode.Read);
                found.Add((ReadMod(inner, entry.FullName), container));
                // Mods nested deeper are credited to this entry's file name, so each names the jar
                // that directly holds it.
                Collect(inner, entry.Name, found);
            }
            catch (InvalidDataException)
            {
                // An embedded .jar that is not a valid zip is still listed, by its file name, with
                // no id or version.
                found.Add((new EmbeddedMod(entry.FullName, Path.GetFileNameWithoutExtension(entry.Name), null, null), container));
            }
        }
    }

    /// <summary>
    /// Used for top-level jars: the file is opened by path, while name serves as the entry path and
    /// the fallback name.
    /// </summary>
    private static EmbeddedMod ReadMod(string path, string name)
    {
        try
        {
            using var archive = ZipFile.OpenRead(path);
            return ReadMod(archive, name);
        }
        catch (Exception e) when (e is InvalidDataException or IOException)
        {
            return new EmbeddedMod(name, Path.GetFileNameWithoutExtension(name), null, null);
        }
    }

    private static EmbeddedMod ReadMod(ZipArchive archive, string path)
    {
        var fallback = Path.GetFileNameWithoutExtension(path);
        try
        {
            // fabric.mod.json is read in preference to quilt.mod.json when both exist.
            if ((archive.GetEntry("fabric.mod.json") ?? archive.GetEntry("quilt.mod.json")) is { } json)
            {
                using var stream = json.Open();
                var root = JsonDocument.Parse(stream).RootElement;
                // In the quilt layout the fields sit under quilt_loader, and the name sits in its
                // metadata. Example:
                // {"quilt_loader":{"id":"x","version":"1","metadata":{"name":"X"}}} gives id "x",
                // version "1" and name "X".
                if (root.TryGetProperty("quilt_loader", out var quilt)) root = quilt;
                var metadata = root.TryGetProperty("metadata", out var m) ? m : root;
                return new EmbeddedMod(path, Text(metadata, "name") ?? Text(root, "name") ?? fallback, Text(root, "id"), Text(root, "version"));
            }

            if ((archive.GetEntry("META-INF/mods.toml") ?? archive.GetEntry("META-INF/neoforge.mods.toml")) is { } toml)
            {
                using var reader = new StreamReader(toml.Open());
                var text = reader.ReadToEnd();
                // Takes the first line of the form key = "value" in the whole file. In a file
                // describing several mods, the first mod's fields win.
                string? Value(string name) => Regex.Match(text, $@"^\s*{name}\s*=\s*""([^""]*)""", RegexOptions.Multiline) is { Success: true } v
                    ? v.Groups[1].Value
                    : null;
                var version = Value("version");
                return new EmbeddedMod(path, Value("displayName") ?? fallback, Value("modId"),
                    version is null || version.StartsWith("${") ? null : version);
            }
        }
        catch (Exception e) when (e is JsonException or InvalidDataException or IOException)
        {
            // Unreadable metadata: the jar is listed by its file name.
        }
        // Also reached when the jar has none of the metadata files.
        return new EmbeddedMod(path, fallback, null, null);
    }

    /// <summary>
    /// A missing or non-string value, or an element that is not an object, gives null so the caller
    /// falls back.
    /// </summary>
    private static string? Text(JsonElement element, string name) =>
        element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String
            ? value.GetString()
            : null;
}
