/*
 * Builds launcher folders on disk and runs them through the migrate modal that InstancesPage
 * opens. Scanning lists the candidates, the selection is narrowed to one, and migrating imports
 * only that one with its game files. The modal then closes and the page's list updates. The second
 * test calls the static Find directly on an HMCL-style versions folder, with no window.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.ModalModels;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

/// <summary>The migrate modal as InstancesPage opens it, in a data folder of its own.</summary>
public sealed class MigrateTests : FreshDataFolderTests
{
    /// <summary>
    /// File.WriteAllText does not create missing folders, so the parent folders are made first.
    /// </summary>
    private static void Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
    }

    [AvaloniaFact]
    public async Task Instances_of_the_launchers_folder_are_listed_and_the_selected_one_is_imported_with_its_files()
    {
        var source = Directory.CreateTempSubdirectory().FullName;
        // Folder a is a full instance with a Fabric loader and game files, b is vanilla, c has no
        // mmc-pack.json, and not-an-instance has no instance.cfg at all.
        Write(Path.Combine(source, "instances", "a", "instance.cfg"), "InstanceType=OneSix\nname=Copper World\n");
        Write(Path.Combine(source, "instances", "a", "mmc-pack.json"),
            """{"components":[{"uid":"net.minecraft","version":"1.20.1"},{"uid":"net.fabricmc.fabric-loader","version":"0.15.0"}]}""");
        Write(Path.Combine(source, "instances", "a", ".minecraft", "saves", "w", "level.dat"), "level");
        Write(Path.Combine(source, "instances", "a", ".minecraft", "options.txt"), "lang:en_us");
        Write(Path.Combine(source, "instances", "b", "instance.cfg"), "name=Plain\n");
        Write(Path.Combine(source, "instances", "b", "mmc-pack.json"), """{"components":[{"uid":"net.minecraft","version":"1.21.1"}]}""");
        Write(Path.Combine(source, "instances", "c", "instance.cfg"), "name=Broken\n");
        Write(Path.Combine(source, "instances", "not-an-instance", "readme.txt"), "");

        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("InstancesPage");
        var page = Assert.IsType<InstancesPageModel>(Assert.IsType<InstancesPage>(window.Frame.Content).DataContext);
        page.LegacyMigrateCommand.Execute(null);
        // The modal is placed in the last Panel of the window overlay, and Single fails if more
        // than one is open.
        var modal = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<MigrateModal>().Single();
        var model = Assert.IsType<MigrateModalModel>(modal.DataContext);

        model.SourceDirectory = source;
        await model.ScanCommand.ExecuteAsync(null);
        var found = model.ScanResult!.Instances;
        // Candidates come back sorted by name; the folder without instance.cfg is not listed.
        Assert.Equal(["Broken", "Copper World", "Plain"], found.Select(x => x.Candidate.Name));
        // Broken, whose pack file is missing, is reported with the Unknown issue.
        Assert.Equal(MigrateCandidateIssue.Unknown, found[0].Candidate.Issue);
        Assert.Equal(("1.20.1", "fabric"), (found[1].Candidate.Version, found[1].Candidate.Loader));
        // Everything starts selected; clearing all and then selecting one makes IsAllSelected
        // null, the mixed state.
        Assert.True(model.IsAllSelected);
        model.IsAllSelected = false;
        found[1].IsSelected = true;
        Assert.Null(model.IsAllSelected);
        // The total is 2 although three were found, so Broken is not counted among the selectable
        // candidates.
        Assert.Equal("1 / 2", model.SelectionSummary);

        // The modal is passed in so migrating can close it, which the last assertion checks.
        await model.MigrateCommand.ExecuteAsync(modal);
        var store = services.GetRequiredService<InstanceStore>();
        // Only the selected candidate is imported, with its name, game version and loader.
        var key = Assert.Single(store.Keys);
        Assert.Equal(("Copper World", "1.20.1", "fabric"), (store[key].Name, store[key].Version, store[key].Loader));
        // The contents of .minecraft land directly in the instance's build folder, so
        // saves/w/level.dat is found there.
        Assert.Equal("level", await File.ReadAllTextAsync(Path.Combine(InstanceStore.BuildFolderOf(key), "saves", "w", "level.dat"),
            TestContext.Current.CancellationToken));
        // The open page's list shows the import without navigating again.
        Assert.Equal(["Copper World"], page.FilteredInstances.Select(x => x.Basic.Name));
        Assert.Empty(window.Overlay.Children.OfType<Panel>().SelectMany(x => x.Children).OfType<MigrateModal>());
    }

    /// <summary>
    /// A plain Fact is enough here because Find is static and touches no controls.
    /// </summary>
    [Fact]
    public void A_version_folder_under_minecraft_versions_gives_its_inherited_version_and_loader_and_is_itself_the_game_folder()
    {
        var source = Directory.CreateTempSubdirectory().FullName;
        // inheritsFrom supplies the game version, and the forge library entry supplies the loader.
        Write(Path.Combine(source, ".minecraft", "versions", "Pack", "Pack.json"),
            """{"id":"Pack","inheritsFrom":"1.20.1","libraries":[{"name":"net.minecraftforge:forge:47.2.0"}]}""");
        var found = Assert.Single(MigrateModalModel.Find(MigrateLauncherKind.HMCL, source));
        // The version folder itself becomes the game folder, and the candidate carries no issue.
        Assert.Equal(new MigrateCandidate("Pack", "1.20.1", "forge", Path.Combine(source, ".minecraft", "versions", "Pack"), null), found);
    }
}
