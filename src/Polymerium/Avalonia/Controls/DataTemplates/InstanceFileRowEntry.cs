using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows.Input;
using Avalonia.Controls;
using Avalonia.Media.Imaging;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Controls.DataTemplates;

/// <summary>An action of a file row's context menu: its text key, icon and the page command it runs with the row.</summary>
public record InstanceFileAction(string Title, Symbol Icon, ICommand Command);

/// <summary>
/// One file (or folder: a world, an unpacked pack) of an instance's game folder, read from disk:
/// name, size, whether it is enabled (a disabled file ends in .disabled), and what its archive
/// tells about it (a mod's description, icon and dependencies from fabric.mod.json or
/// quilt.mod.json; a pack's description and icon from pack.mcmeta and pack.png).
/// </summary>
public class InstanceFileRowEntry : IContextMenuSource
{
    public const string DisabledSuffix = ".disabled";

    public InstanceFileRowEntry(string fullPath, string? importCopy = null, IReadOnlyList<InstanceFileAction>? actions = null)
    {
        FullPath = fullPath;
        Actions = actions ?? [];
        var isFolder = Directory.Exists(fullPath);
        Filename = Path.GetFileName(fullPath);
        IsEnabled = !Filename.EndsWith(DisabledSuffix, StringComparison.OrdinalIgnoreCase);
        SizeInBytes = isFolder ? FolderSize(fullPath) : new FileInfo(fullPath).Length;
        LastModified = isFolder ? Directory.GetLastWriteTime(fullPath) : File.GetLastWriteTime(fullPath);
        IsBlackListed = importCopy is not null && File.Exists(importCopy) && !isFolder && !SameContent(fullPath, importCopy);
        try
        {
            if (isFolder) ReadFolder(fullPath);
            else if (IsImage(fullPath)) PreviewImage = Decode(File.OpenRead(fullPath));
            else if (IsArchive(fullPath)) ReadArchive(fullPath);
        }
        catch (Exception e) when (e is IOException or InvalidDataException or JsonException or UnauthorizedAccessException
                                      or ArgumentException or InvalidOperationException)
        {
            // A file that cannot be read as what its name says is listed by its name and size only.
        }
        Description ??= LastModified.ToString("g");
    }

    public string FullPath { get; }

    public string Filename { get; }

    public string? Description { get; private set; }

    public Bitmap? PreviewImage { get; private set; }

    /// <summary>A file that is not disabled (its name does not end in .disabled).</summary>
    public bool IsEnabled { get; }

    /// <summary>A file that differs from the modpack's copy under import/, which the next deploy copies back over it.</summary>
    public bool IsBlackListed { get; }

    public long SizeInBytes { get; }

    public string Size => InstanceStorageEntry.Format(SizeInBytes);

    public DateTime LastModified { get; }

    /// <summary>The ids of the mods this mod depends on, sorted, or else nothing.</summary>
    public string SortedDependencies { get; private set; } = string.Empty;

    public IReadOnlyList<InstanceFileAction> Actions { get; }

    public IEnumerable<Control> CreateMenuItems() =>
        Actions.Where(x => x.Command.CanExecute(this)).Select(x => new MenuItem
        {
            Header = LanguageManager.Instance.GetObservable(x.Title)?.Current() ?? x.Title,
            Icon = new SymbolIcon { Symbol = x.Icon },
            Command = x.Command,
            CommandParameter = this
        });

    private static bool IsImage(string path) => Path.GetExtension(path).ToLowerInvariant() is ".png" or ".jpg" or ".jpeg";

    private static bool IsArchive(string path) =>
        Path.GetExtension(path.EndsWith(DisabledSuffix, StringComparison.OrdinalIgnoreCase) ? path[..^DisabledSuffix.Length] : path)
            .ToLowerInvariant() is ".jar" or ".zip";

    private static long FolderSize(string folder) =>
        new DirectoryInfo(folder).EnumerateFiles("*", new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true })
                                 .Sum(x => x.Length);

    private static bool SameContent(string a, string b) =>
        new FileInfo(a).Length == new FileInfo(b).Length && File.ReadAllBytes(a).AsSpan().SequenceEqual(File.ReadAllBytes(b));

    /// <summary>Decodes from a copy in memory, as an archive's entry streams cannot seek.</summary>
    private static Bitmap Decode(Stream stream)
    {
        using var copy = new MemoryStream();
        using (stream) stream.CopyTo(copy);
        copy.Position = 0;
        return Bitmap.DecodeToWidth(copy, 96);
    }

    /// <summary>A world (its icon.png) or an unpacked pack (pack.mcmeta, pack.png).</summary>
    private void ReadFolder(string folder)
    {
        foreach (var icon in new[] { "icon.png", "pack.png" }.Select(x => Path.Combine(folder, x)).Where(File.Exists).Take(1))
            PreviewImage = Decode(File.OpenRead(icon));
        var meta = Path.Combine(folder, "pack.mcmeta");
        if (File.Exists(meta)) Description = PackDescription(JsonNode.Parse(File.ReadAllText(meta)));
    }

    private void ReadArchive(string path)
    {
        using var zip = ZipFile.OpenRead(path);
        if ((zip.GetEntry("fabric.mod.json") ?? zip.GetEntry("quilt.mod.json")) is { } manifest)
        {
            var node = Parse(manifest);
            var mod = node?["quilt_loader"]?["metadata"] ?? node;
            Description = mod?["description"]?.GetValue<string>();
            var depends = (node?["depends"] ?? node?["quilt_loader"]?["depends"]) switch
            {
                JsonObject map => map.Select(x => x.Key),
                JsonArray list => list.Select(x => x is JsonObject o ? o["id"]?.GetValue<string>() : x?.GetValue<string>()),
                _ => []
            };
            SortedDependencies = string.Join(", ", depends.OfType<string>().Order(StringComparer.OrdinalIgnoreCase));
            if (mod?["icon"] is JsonValue icon && zip.GetEntry(icon.GetValue<string>()) is { } image)
                PreviewImage = Decode(image.Open());
        }
        if (zip.GetEntry("pack.mcmeta") is { } meta) Description ??= PackDescription(Parse(meta));
        if (PreviewImage is null && zip.GetEntry("pack.png") is { } pack) PreviewImage = Decode(pack.Open());
    }

    private static JsonNode? Parse(ZipArchiveEntry entry)
    {
        using var stream = entry.Open();
        return JsonNode.Parse(stream, documentOptions: new JsonDocumentOptions
        {
            AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip
        });
    }

    /// <summary>pack.mcmeta's description: a string, or a text component (an object with text, or a list of them).</summary>
    private static string? PackDescription(JsonNode? meta) =>
        meta?["pack"]?["description"] switch
        {
            JsonValue value => value.ToString(),
            JsonObject component => component["text"]?.ToString(),
            JsonArray parts => string.Concat(parts.Select(x => x is JsonObject o ? o["text"]?.ToString() : x?.ToString())),
            _ => null
        };
}
