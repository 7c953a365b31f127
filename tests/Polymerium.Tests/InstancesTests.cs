/*
 * Tests the instances page model through the real window and its dialogs: creating instances,
 * filtering and sorting, pins and tags, modpack export and import, playing, and opening an
 * instance. Opened bundles the service provider, window and model, so helpers can reach the
 * InstanceStore and answer whatever dialog a command has opened. Calling Open again builds a new
 * provider, which the tests use to show what was saved to disk rather than held in memory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

/// <summary>InstancesPage's model as the window joins it, each test in a data folder of its own.</summary>
public sealed class InstancesTests : FreshDataFolderTests
{
    private sealed record Opened(IServiceProvider Services, MainWindow Window, InstancesPageModel Model)
    {
        public InstanceStore Store => Services.GetRequiredService<InstanceStore>();

        /// <summary>
        /// Single throws when zero or several instances carry the name, so this also checks that
        /// names stay unique; the comparison is case-sensitive.
        /// </summary>
        public string KeyOf(string name) => Store.Keys.Single(k => Store[k].Name == name);

        /// <summary>
        /// The command task is started before Confirm runs, so its dialog is already in the last
        /// overlay panel. Confirm fills the dialog, presses the primary button, and only then
        /// awaits the task; awaiting first would wait on a dialog nobody answers.
        /// </summary>
        public async Task Confirm<T>(Task pending, Action<T> fill) where T : Dialog
        {
            var dialog = Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<T>().Single();
            fill(dialog);
            dialog.PrimaryCommand.Execute(null);
            await pending;
        }

        /// <summary>
        /// The chosen loader is added to the dialog's list and selected, so the test does not
        /// depend on which loaders the dialog offers. With the default empty loader, the instance
        /// shows under the Vanilla filter option, as the loader-filter assertion expects.
        /// </summary>
        public Task Create(string name, string version = "1.20.1", string loader = "") =>
            Confirm<NewInstanceDialog>(Model.AddInstanceCommand.ExecuteAsync(null), d =>
            {
                d.Model.Name = name;
                d.Model.Version = version;
                var chosen = new LoaderBasicModel(loader, loader);
                d.Model.Loaders.Add(chosen);
                d.Model.Loader = chosen;
            });
    }

    private static Opened Open()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("InstancesPage");
        return new Opened(services, window,
            Assert.IsType<InstancesPageModel>(Assert.IsType<InstancesPage>(window.Frame.Content).DataContext));
    }

    /// <summary>
    /// Names lists the filtered instances in display order, so assertions check both membership and
    /// sort.
    /// </summary>
    private static string[] Names(InstancesPageModel model) => model.FilteredInstances.Select(x => x.Basic.Name).ToArray();

    [AvaloniaFact]
    public async Task Instances_are_filtered_by_keyword_and_loader_and_sorted_by_name_and_last_played()
    {
        var page = Open();
        await page.Create("Beta", loader: "fabric");
        await page.Create("Alpha", "1.21.1");
        Assert.Equal(2, page.Model.TotalInstanceCount);

        // With index 1 the list is in name order.
        page.Model.OrderByIndex = 1;
        Assert.Equal(["Alpha", "Beta"], Names(page.Model));
        page.Store[page.KeyOf("Alpha")].LastPlayedAt = DateTimeOffset.Now.AddDays(-1);
        page.Store[page.KeyOf("Beta")].LastPlayedAt = DateTimeOffset.Now;
        // Save writes each instance to disk. The page reopened next, built on new services, reads
        // it back and lists Beta (played now) before Alpha (played a day earlier).
        page.Store.Save(page.KeyOf("Alpha"));
        page.Store.Save(page.KeyOf("Beta"));
        page = Open();
        Assert.Equal(["Beta", "Alpha"], Names(page.Model));

        // The keyword "alp" matches "Alpha", so matching ignores case.
        page.Model.FilterKeyword = "alp";
        Assert.Equal(["Alpha"], Names(page.Model));
        // The keyword is cleared first, so only the loader filter decides the next result.
        page.Model.FilterKeyword = "";
        var loaders = page.Model.AvailableFilters.OfType<LoaderFilter>().Single();
        // The options are Vanilla, for the instance with the empty loader, and "Fabric", shown
        // capitalised from the stored "fabric".
        Assert.Equal([LanguageManager.Keys.Enum_Vanilla, "Fabric"], loaders.Options.Select(x => x.Name));
        loaders.Options.Single(x => x.Name == "Fabric").IsSelected = true;
        Assert.True(page.Model.IsFilterActive);
        Assert.Equal(["Beta"], Names(page.Model));
        // Clearing the selection turns IsFilterActive off and shows both instances again.
        page.Model.FilterClearSelectionCommand.Execute(null);
        Assert.False(page.Model.IsFilterActive);
        Assert.Equal(2, page.Model.FilteredInstances.Count);
    }

    [AvaloniaFact]
    public async Task Pins_and_tags_persist_and_empty_or_duplicate_names_are_refused()
    {
        var page = Open();
        await page.Create("Alpha");
        var key = page.KeyOf("Alpha");
        // PinCommand and EditTagsCommand take the instance key; the tag is typed into Input and
        // then added.
        page.Model.PinCommand.Execute(key);
        await page.Confirm<TagsEditorDialog>(page.Model.EditTagsCommand.ExecuteAsync(key), d =>
        {
            d.Input = "survival";
            d.AddCommand.Execute(null);
        });

        // "alpha" differs from the existing name only by case, and " " is blank. Both are refused
        // with the same name prompt (counted as 2 below), and the reopened page still shows a
        // single card.
        await page.Create("alpha");
        await page.Create(" ");
        var refusal = LanguageManager.Instance.InstancePropertiesPage_RequestNamePrompt.Current();
        Assert.Equal(2, page.Services.GetRequiredService<NotificationService>().Notifications.Count(x => x.Description == refusal));
        // Reopening shows that the pin and the tag were saved to disk, and that the tag also
        // appears as a tag filter option.
        page = Open();
        var card = Assert.Single(page.Model.FilteredInstances);
        Assert.True(card.IsPinned);
        Assert.Equal(["survival"], card.Tags);
        Assert.Equal(["survival"], page.Model.AvailableFilters.OfType<TagFilter>().Single().Options.Select(x => x.Name));
    }

    [AvaloniaFact]
    public async Task An_exported_modpack_imports_with_the_same_packages_and_overrides()
    {
        var page = Open();
        await page.Create("Alpha", loader: "fabric");
        var key = page.KeyOf("Alpha");
        // The second package has no VersionId, so the round trip must keep a null version too.
        page.Store[key].Packages.AddRange([
            new InstancePackage { Label = "quarry", ProjectId = "hearth-core", VersionId = "1.4.3" },
            new InstancePackage { Label = "quarry", ProjectId = "trail-markers" }
        ]);
        page.Store.Save(key);
        // A file in the import folder should travel as an override and reappear in the copy's
        // import folder.
        Directory.CreateDirectory(Path.Combine(InstanceStore.ImportFolderOf(key), "config"));
        await File.WriteAllTextAsync(Path.Combine(InstanceStore.ImportFolderOf(key), "config", "a.toml"), "a = 1",
            TestContext.Current.CancellationToken);
        var archive = Path.Combine(Program.DataFolder, "alpha.zip");

        // Export writes the archive to the given path. The new instance is then created with only
        // a name and ModpackPath, so its version and loader must come from the pack.
        await page.Confirm<ModpackExporterDialog>(page.Model.ExportModpackCommand.ExecuteAsync(key), d => d.Model.Path = archive);
        await page.Confirm<NewInstanceDialog>(page.Model.AddInstanceCommand.ExecuteAsync(null), d =>
        {
            d.Model.Name = "Copy";
            d.Model.ModpackPath = archive;
        });

        var copy = page.KeyOf("Copy");
        Assert.Equal(2, page.Model.TotalInstanceCount);
        Assert.Equal(("1.20.1", "fabric"), (page.Store[copy].Version, page.Store[copy].Loader));
        // A new InstanceStore reads the copy from disk, which proves the imported packages were
        // saved and not only held in memory.
        Assert.Equal(page.Store[key].Packages.Select(p => (p.Label, p.ProjectId, p.VersionId)),
            new InstanceStore()[copy].Packages.Select(p => (p.Label, p.ProjectId, p.VersionId)));
        Assert.Equal("a = 1", await File.ReadAllTextAsync(Path.Combine(InstanceStore.ImportFolderOf(copy), "config", "a.toml"),
            TestContext.Current.CancellationToken));
    }

    [AvaloniaFact]
    public async Task Play_runs_the_game_as_the_default_account_and_records_the_session()
    {
        var page = Open();
        await page.Create("Alpha");
        var key = page.KeyOf("Alpha");
        var account = page.Services.GetRequiredService<AccountStore>().Add("Steve");

        // Play is started without awaiting, so the running state can be observed. Each wait loop
        // also stops when the task ends, so a failed launch ends the wait instead of looping on.
        var playing = page.Model.PlayCommand.ExecuteAsync(key);
        var card = page.Model.FilteredInstances.Single();
        while (!card.IsRunning && !playing.IsCompleted) await Task.Delay(50, TestContext.Current.CancellationToken);
        Assert.True(card.IsRunning);
        // The game's lines reach latest.log as it prints them, not only once it has exited.
        var path = Path.Combine(InstanceStore.BuildFolderOf(key), "logs", "latest.log");
        // FileShare.ReadWrite lets the test read latest.log while the game still holds it open for
        // writing.
        string Live()
        {
            using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd();
        }
        while (!playing.IsCompleted && !Live().Contains("Game started")) await Task.Delay(50, TestContext.Current.CancellationToken);
        // "Game started" was seen while play had not finished, which shows the log is written as
        // the game runs.
        Assert.False(playing.IsCompleted);
        await playing;

        Assert.False(card.IsRunning);
        // The records file holds exactly one session, with the instance key, the account name and
        // exit code 0.
        var session = Assert.Single(JsonSerializer.Deserialize<PlaySession[]>(await File.ReadAllTextAsync(
            InstanceLauncher.RecordsPath, TestContext.Current.CancellationToken))!);
        Assert.Equal((key, "Steve", 0), (session.Key, session.UserName, session.ExitCode));
        var log = await File.ReadAllTextAsync(path, TestContext.Current.CancellationToken);
        // The log holds the build folder's full path and the account's Uuid. ReplaceLineEndings
        // makes the check work on any platform; the "--username" check shows the name follows on
        // the next line.
        Assert.Contains(Path.GetFullPath(InstanceStore.BuildFolderOf(key)), log);
        Assert.Contains(account.Uuid, log);
        Assert.Contains("--username\nSteve", log.ReplaceLineEndings("\n"));
        // LastPlayedAt was saved to disk, since a fresh store reads it.
        Assert.NotNull(new InstanceStore()[key].LastPlayedAt);
    }

    [AvaloniaFact]
    public async Task Play_without_an_account_notifies_and_starts_nothing()
    {
        var page = Open();
        await page.Create("Alpha");

        // No account was added. The missing-account notification appears, and neither a records
        // file nor a logs folder exists, so nothing was launched.
        await page.Model.PlayCommand.ExecuteAsync(page.KeyOf("Alpha"));

        Assert.Contains(page.Services.GetRequiredService<NotificationService>().Notifications,
            x => x.Subject == LanguageManager.Instance.InstanceHomePage_AccountNotFoundDangerNotificationTitle.Current());
        Assert.False(File.Exists(InstanceLauncher.RecordsPath));
        Assert.False(Directory.Exists(Path.Combine(InstanceStore.BuildFolderOf(page.KeyOf("Alpha")), "logs")));
    }

    [AvaloniaFact]
    public async Task Selecting_an_instance_opens_its_page_at_the_subpage_asked_for()
    {
        var page = Open();
        await page.Create("Alpha");

        // The command moves the main frame to InstancePage, selects the properties subpage and
        // fills its Subframe.
        page.Model.OpenPropertiesCommand.Execute(page.KeyOf("Alpha"));

        var host = Assert.IsType<InstancePage>(page.Window.Frame.Content);
        var model = Assert.IsType<InstancePageModel>(host.DataContext);
        Assert.Equal(("Alpha", "InstancePropertiesPage"), (model.Basic.Name, model.SelectedSubpage.Page));
        Assert.NotNull(host.FindControl<Frame>("Subframe")!.Content);
    }
}
