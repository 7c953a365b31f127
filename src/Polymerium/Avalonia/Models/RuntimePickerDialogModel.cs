using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.Models;

/// <summary>The candidates RuntimePickerDialog lists, in the order found.</summary>
public class RuntimePickerDialogCandidateCollection(IEnumerable<RuntimePickerDialogCandidateModel> candidates)
    : List<RuntimePickerDialogCandidateModel>(candidates);

/// <summary>
/// What RuntimePickerDialog shows: the Java runtimes on this machine, null while they are looked for.
/// Runtimes are looked for in JAVA_HOME, the folders the usual installers and tools put them in, and
/// the data folder's cache/runtimes; a folder counts when it holds bin/java.
/// </summary>
public partial class RuntimePickerDialogModel : ObservableObject
{
    [ObservableProperty]
    public partial RuntimePickerDialogCandidateCollection? Candidates { get; set; }

    public async Task ScanAsync() => Candidates = await Task.Run(() => Find(Roots()));

    /// <summary>Each given folder that is a Java home, and each folder within one that is.</summary>
    public static RuntimePickerDialogCandidateCollection Find(IEnumerable<string> roots)
    {
        var seen = new HashSet<string>(OperatingSystem.IsWindows() ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
        var found = new List<RuntimePickerDialogCandidateModel>();
        foreach (var root in roots.Where(Directory.Exists))
        {
            IEnumerable<string> folders;
            try
            {
                folders = new[] { root }.Concat(Directory.GetDirectories(root))
                    .SelectMany(x => new[] { x, Path.Combine(x, "Contents", "Home") });
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException)
            {
                continue;
            }
            foreach (var folder in folders)
            {
                var java = Path.Combine(folder, "bin", OperatingSystem.IsWindows() ? "java.exe" : "java");
                if (!File.Exists(java)) continue;
                var home = Resolve(folder);
                if (!seen.Add(home)) continue;
                var release = ReadRelease(Path.Combine(home, "release"));
                found.Add(new RuntimePickerDialogCandidateModel(home,
                    release.GetValueOrDefault("IMPLEMENTOR") ?? Path.GetFileName(home.TrimEnd(Path.DirectorySeparatorChar)),
                    release.GetValueOrDefault("JAVA_VERSION"), Path.Combine(home, "bin", Path.GetFileName(java)), found.Count + 1));
            }
        }
        return new RuntimePickerDialogCandidateCollection(found);
    }

    /// <summary>Lists the Java runtimes found on this machine: the home of the one picked, or null.</summary>
    public static async Task<string?> PickHomeAsync(OverlayService overlay)
    {
        var model = new RuntimePickerDialogModel();
        var dialog = new RuntimePickerDialog { DataContext = model };
        _ = model.ScanAsync();
        return await overlay.PopDialog(dialog) && dialog.Result is RuntimePickerDialogCandidateModel candidate ? candidate.Home : null;
    }

    /// <summary>The Java home of a java executable the user picks (the folder above its bin folder), or null.</summary>
    public static async Task<string?> BrowseHomeAsync(TextBox? box)
    {
        if (TopLevel.GetTopLevel(box) is not { } top) return null;
        var files = await top.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = LanguageManager.Instance.InstancePropertiesPage_RequestJavaTitle.Current()
        });
        return files.Count > 0 && files[0].TryGetLocalPath() is { } path ? HomeOf(path) : null;
    }

    /// <summary>The Java home of a java program: the folder above its bin folder, or its own folder elsewhere.</summary>
    public static string HomeOf(string executable)
    {
        var folder = Path.GetDirectoryName(Path.GetFullPath(executable))!;
        return string.Equals(Path.GetFileName(folder), "bin", StringComparison.OrdinalIgnoreCase)
            ? Path.GetDirectoryName(folder)!
            : folder;
    }

    private static IEnumerable<string> Roots()
    {
        if (Environment.GetEnvironmentVariable("JAVA_HOME") is { Length: > 0 } javaHome) yield return javaHome;
        yield return Path.Combine(Program.DataFolder, "cache", "runtimes");
        var user = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        yield return Path.Combine(user, ".jdks");
        yield return Path.Combine(user, ".sdkman", "candidates", "java");
        if (OperatingSystem.IsWindows())
        {
            foreach (var programs in new[] { Environment.SpecialFolder.ProgramFiles, Environment.SpecialFolder.ProgramFilesX86 }
                         .Select(Environment.GetFolderPath).Where(x => x.Length > 0))
                foreach (var vendor in new[] { "Java", "Eclipse Adoptium", "Microsoft", "Zulu", "BellSoft", "Amazon Corretto" })
                    yield return Path.Combine(programs, vendor);
        }
        else
        {
            yield return "/usr/lib/jvm";
            yield return "/usr/java";
            yield return "/opt/java";
            yield return "/Library/Java/JavaVirtualMachines";
            yield return Path.Combine(user, "Library", "Java", "JavaVirtualMachines");
        }
    }

    /// <summary>The folder with its links followed, so one runtime reached by two names is listed once.</summary>
    private static string Resolve(string folder)
    {
        try
        {
            var full = Path.GetFullPath(folder);
            return Directory.ResolveLinkTarget(full, true)?.FullName ?? full;
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            return Path.GetFullPath(folder);
        }
    }

    /// <summary>The KEY="value" lines of a runtime's release file.</summary>
    private static Dictionary<string, string> ReadRelease(string path)
    {
        var values = new Dictionary<string, string>();
        try
        {
            if (!File.Exists(path)) return values;
            foreach (var line in File.ReadLines(path))
                if (line.Split('=', 2) is [var key, var value] && value.Trim().Trim('"') is { Length: > 0 } text)
                    values[key.Trim()] = text;
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            // An unreadable release file leaves the name and version unknown.
        }
        return values;
    }
}
