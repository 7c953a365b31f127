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
    private readonly string? _previous = Environment.GetEnvironmentVariable(Program.DataFolderVariable);

    public SnapshotTests() =>
        Environment.SetEnvironmentVariable(Program.DataFolderVariable, Directory.CreateTempSubdirectory().FullName);

    public void Dispose() => Environment.SetEnvironmentVariable(Program.DataFolderVariable, _previous);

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
        Write(Path.Combine(import, "mods", "a.jar"), 100);

        services.GetRequiredService<NavigationService>().Navigate("InstancePage", key);
        var host = Assert.IsType<InstancePageModel>(Assert.IsType<InstancePage>(window.Frame.Content).DataContext);
        host.ManageSnapshotsCommand.Execute(null);
        var modal = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<SnapshotsModal>().Single();
        var frame = modal.FindControl<Huskui.Avalonia.Controls.Frame>("PageFrame")!;
        Assert.IsType<SnapshotPortalPage>(frame.Content);
        Assert.Equal(0, modal.SnapshotCount);

        modal.NavigateCommand.Execute("SnapshotManagementPage");
        Assert.IsType<PageNotReachedPage>(frame.Content);
        frame.GoBack();
        modal.NavigateCommand.Execute(typeof(SnapshotCreationPage));
        var model = Assert.IsType<SnapshotCreationViewModel>(Assert.IsType<SnapshotCreationPage>(frame.Content).DataContext);

        await model.TakeCommand.ExecuteAsync(null);
        var taken = model.Snapshot!;
        Assert.Equal((4, 165L), (taken.FileCount, taken.TotalSize));
        Assert.Equal(["InstanceFilesPage_SourceLocalText:3:65", "InstanceFilesPage_SourceImportText:1:100"],
            taken.Partitions.Select(p => $"{p.Key}:{p.FileCount}:{p.TotalSize}"));
        Assert.Equal(["AssetKind_Mod:1:50", "InstanceStoragePage_OtherLabelText:1:10", "AssetKind_Server:1:5"],
            taken.Partitions[0].Categories.Select(c => $"{c.Key}:{c.FileCount}:{c.TotalSize}"));
        Assert.Equal(("1.20.1", "fabric"), (taken.GameVersion, taken.Loader));

        model.Label = "  Before update ";
        await model.CreateCommand.ExecuteAsync(taken);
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
}
