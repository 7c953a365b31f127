/*
 * Tests the workspace view that compares an instance's build folder, which the game uses, with its
 * import folder. Open writes a fixture of files with chosen contents and write times into both
 * folders, then navigates to the instance page with the workspace as its subpage. The tests then
 * check the change list, the push and pull commands, and the diff modal. Every test calls Open, so
 * each gets a fresh service provider, window and instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

/// <summary>InstanceWorkspacePage's model as the instance page opens it, each test in a data folder of its own.</summary>
public sealed class InstanceWorkspaceTests : FreshDataFolderTests
{
    /// <summary>
    /// Creates any missing parent folders, writes the text, then backdates the write time by
    /// minutesAgo so the fixture controls which copy is newer. For example, edited.txt is 10
    /// minutes old in import and 1 minute old in build, so the build copy is the newer one.
    /// </summary>
    private static void Write(string path, string text, int minutesAgo)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
        // The time is set after writing because WriteAllText stamps the current time.
        File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddMinutes(-minutesAgo));
    }

    /// <summary>
    /// config/: edited.txt changed in the game, newer.txt newer in import/, gone.txt deleted from the
    /// game, added.txt only in the game, same.txt equal; saves/ is the game's own.
    /// </summary>
    private static (MainWindow Window, string Key, InstanceWorkspacePage Page, InstanceWorkspacePageModel Model) Open()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var key = services.GetRequiredService<InstanceStore>().Create("Survival", "1.20.1", "fabric");
        // Build and Import resolve a relative path inside the two folders of the instance that
        // Create returned.
        string Build(string p) => Path.Combine(InstanceStore.BuildFolderOf(key), p);
        string Import(string p) => Path.Combine(InstanceStore.ImportFolderOf(key), p);
        // Each pair sets a case: a newer, differing build copy (edited) and a build-only file
        // (added) both count as Updated, a newer import copy (newer) counts as Outdated, an
        // import-only file (gone) counts as Deleted, and an equal pair (same) counts as Same.
        Write(Import("config/edited.txt"), "a=1", 10);
        Write(Build("config/edited.txt"), "a=2", 1);
        Write(Import("config/newer.txt"), "b=2", 1);
        Write(Build("config/newer.txt"), "b=1", 10);
        Write(Import("config/gone.txt"), "c", 10);
        Write(Build("config/added.txt"), "d", 1);
        Write(Import("config/same.txt"), "e", 10);
        Write(Build("config/same.txt"), "e", 10);
        Write(Build("saves/world.dat"), "f", 1);
        // The target names the subpage, so the workspace page is hosted in InstancePage's
        // Subframe, which the next lines unwrap.
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(key, "InstanceWorkspacePage"));
        window.Show();
        var page = Assert.IsType<InstanceWorkspacePage>(Assert.IsType<InstancePage>(window.Frame.Content).Subframe.Content);
        return (window, key, page, Assert.IsType<InstanceWorkspacePageModel>(page.DataContext));
    }

    [AvaloniaFact]
    public void Lists_the_changes_between_build_and_import()
    {
        var (_, _, _, model) = Open();

        // Changes holds only the differing entries, and in path order, since Assert.Equal compares
        // the sequence; same.txt is absent here.
        Assert.Equal(
            ["config/added.txt:Updated", "config/edited.txt:Updated", "config/gone.txt:Deleted", "config/newer.txt:Outdated"],
            model.Changes.Select(x => $"{x.Path}:{x.Kind}"));
        // Files holds all five config entries, including the Same one; saves/world.dat is not
        // among them.
        Assert.Equal(5, model.Files.Count);
        Assert.Contains(model.Files, x => x is { Path: "config/same.txt", Kind: WorkspaceChangeKind.Same });
    }

    [AvaloniaFact]
    public void Apply_copies_the_game_file_to_import_and_discard_restores_it()
    {
        var (window, key, _, model) = Open();
        // Selecting a change and running layout makes the detail pane render, so the visual tree
        // can be searched for a visible button bound to PushCommand.
        model.SelectedFile = model.Changes.Single(x => x.Path == "config/edited.txt");
        window.UpdateLayout();
        // The detail pane offers the file's actions.
        Assert.Contains(window.GetVisualDescendants().OfType<Button>(), b => b.Command == model.PushCommand && b.IsEffectivelyVisible);

        // Push copies the build file over the import copy (a=2 replaces a=1). Pull goes the other
        // way: it restores gone.txt into build, and it deletes added.txt, which has no import
        // copy.
        model.PushCommand.Execute(model.SelectedFile);
        Assert.Equal("a=2", File.ReadAllText(Path.Combine(InstanceStore.ImportFolderOf(key), "config/edited.txt")));
        model.PullCommand.Execute(model.Changes.Single(x => x.Path == "config/gone.txt"));
        Assert.Equal("c", File.ReadAllText(Path.Combine(InstanceStore.BuildFolderOf(key), "config/gone.txt")));
        model.PullCommand.Execute(model.Changes.Single(x => x.Path == "config/added.txt"));
        Assert.False(File.Exists(Path.Combine(InstanceStore.BuildFolderOf(key), "config/added.txt")));

        // Only newer.txt is left, so Changes is refreshed after each command.
        Assert.Equal(["config/newer.txt"], model.Changes.Select(x => x.Path));
    }

    [AvaloniaFact]
    public async Task The_diff_modal_gets_both_copies()
    {
        var (window, _, _, model) = Open();

        // The modal opens in the window's Overlay; its model carries the build copy (b=1) as
        // LiveContent and the import copy (b=2) as ImportContent.
        await model.ViewDiffCommand.ExecuteAsync(model.Changes.Single(x => x.Path == "config/newer.txt"));

        var modal = window.Overlay.GetVisualDescendants().OfType<WorkspaceDiffModal>().Single();
        var diff = Assert.IsType<WorkspaceDiffModel>(modal.DataContext);
        Assert.Equal(("b=1", "b=2", "newer.txt"), (diff.LiveContent, diff.ImportContent, diff.File.Name));
    }
}
