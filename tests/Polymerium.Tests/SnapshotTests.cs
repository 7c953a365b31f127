/*
 * Drives the snapshots modal that the instance page opens, checking how taking a snapshot measures
 * an instance's files and how creating, restoring and deleting snapshots change the data folder.
 * Each test builds its own services and instance, writes zero-filled files, opens the modal and
 * steps through its portal, creation or management pages. Every test gets a new temporary data
 * folder through the environment variable, and the old value is put back on dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModels;
using Xunit;

namespace Polymerium.Tests;

/// <summary>The snapshots modal as the instance page opens it, in a data folder of its own.</summary>
public sealed class SnapshotTests : IDisposable
{
    /// <summary>
    /// Dispose puts this value back; null means the variable was unset before.
    /// </summary>
    private readonly string? _previous = Environment.GetEnvironmentVariable(Program.DataFolderVariable);

    public SnapshotTests() =>
        Environment.SetEnvironmentVariable(Program.DataFolderVariable, Directory.CreateTempSubdirectory().FullName);

    public void Dispose() => Environment.SetEnvironmentVariable(Program.DataFolderVariable, _previous);

    /// <summary>
    /// Creates any missing parent folders, then writes a file of the given length filled with zero
    /// bytes, so the sizes in the asserts equal these lengths.
    /// </summary>
    private static void Write(string path, int bytes)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllBytes(path, new byte[bytes]);
    }

    [AvaloniaFact]
    public async Task Creation_scans_the_build_folder_and_taking_copies_it_with_a_manifest()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var key = services.GetRequiredService<InstanceStore>().Create("Snap", "1.20.1", "fabric");
        var (build, import) = (InstanceStore.BuildFolderOf(key), InstanceStore.ImportFolderOf(key));
        Write(Path.Combine(build, "mods", "a.jar"), 100);
        Write(Path.Combine(build, "mods", "b.jar"), 50);
        Write(Path.Combine(build, "config", "c.toml"), 10);
        Write(Path.Combine(build, "servers.dat"), 5);
        // The import folder holds a same-named a.jar, which the partition checks below count under
        // the import source rather than the local one.
        Write(Path.Combine(import, "mods", "a.jar"), 100);

        services.GetRequiredService<NavigationService>().Navigate("InstancePage", key);
        var host = Assert.IsType<InstancePageModel>(Assert.IsType<InstancePage>(window.Frame.Content).DataContext);
        host.ManageSnapshotsCommand.Execute(null);
        var modal = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<SnapshotsModal>().Single();
        var frame = modal.FindControl<Huskui.Avalonia.Controls.Frame>("PageFrame")!;
        Assert.IsType<SnapshotPortalPage>(frame.Content);
        Assert.Equal(0, modal.SnapshotCount);

        modal.NavigateCommand.Execute(typeof(SnapshotCreationPage));
        var model = Assert.IsType<SnapshotCreationViewModel>(Assert.IsType<SnapshotCreationPage>(frame.Content).DataContext);

        await model.TakeCommand.ExecuteAsync(null);
        var taken = model.Snapshot!;
        // Build files of 100, 50, 10 and 5 bytes give 165; the local partition holds the other
        // three files, 50 + 10 + 5 = 65, and import holds a.jar's 100.
        Assert.Equal((4, 165L), (taken.FileCount, taken.TotalSize));
        Assert.Equal(["InstanceFilesPage_SourceLocalText:3:65", "InstanceFilesPage_SourceImportText:1:100"],
            taken.Partitions.Select(p => $"{p.Key}:{p.FileCount}:{p.TotalSize}"));
        // Within the local partition, b.jar under mods, c.toml under config and servers.dat at the
        // root each fall into their own category, in this order.
        Assert.Equal(["AssetKind_Mod:1:50", "InstanceStoragePage_OtherLabelText:1:10", "AssetKind_Server:1:5"],
            taken.Partitions[0].Categories.Select(c => $"{c.Key}:{c.FileCount}:{c.TotalSize}"));
        Assert.Equal(("1.20.1", "fabric"), (taken.GameVersion, taken.Loader));

        // The surrounding spaces let the manifest check show that the label is stored trimmed.
        model.Label = "  Before update ";
        await model.CreateCommand.ExecuteAsync(taken);
        // Runs queued UI-thread jobs so updates posted by the create command are applied before
        // the page and modal are checked.
        Dispatcher.UIThread.RunJobs();
        Assert.Equal(4, model.CommittedCount);
        var folder = Assert.Single(Directory.GetDirectories(SnapshotStore.FolderOf(key)));
        Assert.Equal(new byte[50], File.ReadAllBytes(Path.Combine(folder, "build", "mods", "b.jar")));
        Assert.True(File.Exists(Path.Combine(folder, "build", "servers.dat")));
        var manifest = JsonSerializer.Deserialize<SnapshotManifest>(File.ReadAllText(Path.Combine(folder, SnapshotStore.ManifestFile)))!;
        Assert.Equal(("Before update", 4, 165L, "1.20.1"), (manifest.Label, manifest.FileCount, manifest.TotalSize, manifest.GameVersion));
        Assert.Equal(1, modal.SnapshotCount);
        Assert.NotNull(modal.LatestSnapshotTime);
        Assert.IsType<SnapshotPortalPage>(frame.Content);
    }

    [AvaloniaFact]
    public async Task Management_restores_the_first_snapshot_and_deletes_the_second()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var (instances, store) = (services.GetRequiredService<InstanceStore>(), services.GetRequiredService<SnapshotStore>());
        var key = instances.Create("Snap", "1.20.1", "fabric");
        var build = InstanceStore.BuildFolderOf(key);
        // The first snapshot records package a with a.jar, and the second records a and b with
        // both jars. Afterwards the live instance keeps only b.jar, c.toml and package b, so it
        // differs from both.
        instances[key].Packages = [new InstancePackage { Label = "repo", ProjectId = "a" }];
        Write(Path.Combine(build, "mods", "a.jar"), 100);
        store.Create(key, store.Take(key), "First", null);
        instances[key].Packages.Add(new InstancePackage { Label = "repo", ProjectId = "b" });
        Write(Path.Combine(build, "mods", "b.jar"), 50);
        var second = store.Create(key, store.Take(key), "Second", "with b");
        File.Delete(Path.Combine(build, "mods", "a.jar"));
        Write(Path.Combine(build, "config", "c.toml"), 10);
        instances[key].Packages.RemoveAt(0);

        services.GetRequiredService<NavigationService>().Navigate("InstancePage", key);
        Assert.IsType<InstancePageModel>(Assert.IsType<InstancePage>(window.Frame.Content).DataContext).ManageSnapshotsCommand.Execute(null);
        var modal = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<SnapshotsModal>().Single();
        modal.NavigateCommand.Execute(typeof(SnapshotManagementPage));
        var frame = modal.FindControl<Huskui.Avalonia.Controls.Frame>("PageFrame")!;
        var model = Assert.IsType<SnapshotManagementPageModel>(Assert.IsType<SnapshotManagementPage>(frame.Content).DataContext);
        // Snapshots are listed newest first, and the search ignores case and also matches the
        // description "with b".
        Assert.Equal(["Second", "First"], model.Snapshots.Select(x => x.Label));
        model.SearchText = "WITH";
        Assert.Equal(["Second"], model.Snapshots.Select(x => x.Label));
        model.SearchText = null;

        // The command's task starts before this runs, so its confirmation dialog is already on the
        // overlay; the dialog's primary command is pressed first and the task is awaited after.
        async Task Confirm(Task pending)
        {
            window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Huskui.Avalonia.Controls.Dialog>().Last().PrimaryCommand.Execute(null);
            await pending;
        }
        model.Selected = model.Snapshots[1];
        while (model.Diff is null) await Task.Delay(10);
        Assert.Equal(new SnapshotDiffModel(2, 1, 1, 1), model.Diff);
        await Confirm(model.RestoreCommand.ExecuteAsync(model.Selected));
        // Restoring makes the build folder match the first snapshot exactly: b.jar and c.toml are
        // removed and a.jar comes back.
        Assert.Equal(["mods/a.jar"], Directory.GetFiles(build, "*", SearchOption.AllDirectories)
                                              .Select(f => Path.GetRelativePath(build, f).Replace('\\', '/')));
        var saved = JsonSerializer.Deserialize<InstanceProfile>(File.ReadAllText(Path.Combine(InstanceStore.FolderOf(key), "profile.json")))!;
        Assert.Equal(["a"], saved.Packages.Select(p => p.ProjectId));
        // Files and packages now equal the restored snapshot, so the recomputed diff is empty.
        Assert.Equal(new SnapshotDiffModel(0, 0, 0, 0), model.Diff);

        model.Selected = model.Snapshots[0];
        await Confirm(model.DeleteCommand.ExecuteAsync(model.Selected));
        Assert.Equal(["First"], model.Snapshots.Select(x => x.Label));
        // Deleting removes the folder named by the key Create returned, and the modal's count
        // drops to the one snapshot left.
        Assert.False(Directory.Exists(Path.Combine(SnapshotStore.FolderOf(key), second)));
        Assert.Equal(1, modal.SnapshotCount);
    }
}
