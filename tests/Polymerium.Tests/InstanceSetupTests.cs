/*
 * Each test imports version 1.4.0 of the copper-age modpack from the quarry repository through
 * RepositoryClient, then opens the setup subpage through the instance page. Open waits until the
 * model has stopped refreshing and every entry has its Info. The model works asynchronously, so
 * waits go through Until, which polls every 20 ms up to 250 times and then asserts the condition.
 * Confirm likewise waits for its dialog to appear. The visible list is read from Stage, which
 * interleaves group headers with entries, while Entries keeps every package. Persisted changes are
 * checked through a newly constructed InstanceStore.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.ModalModels;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions.Repositories.Resources;
using Xunit;

namespace Polymerium.Tests;

/// <summary>
/// InstanceSetupPage's model as the instance page opens it, over an instance made from the
/// stand-in server's Copper Age 1.4.0 modpack; each test in a data folder of its own.
/// </summary>
public sealed class InstanceSetupTests : StandInServerTests
{
    private sealed record Opened(IServiceProvider Services, MainWindow Window, InstanceSetupPageModel Model)
    {
        /// <summary>
        /// Unlike a plain lookup, this polls until the dialog exists, because commands here may
        /// show it only after an await.
        /// </summary>
        public async Task Confirm<T>(Task pending, Action<T> fill) where T : Dialog
        {
            // SingleOrDefault throws if the top panel holds more than one T.
            T? Shown() => Window.Overlay.Children.OfType<Panel>().LastOrDefault()?.Children.OfType<T>().SingleOrDefault();
            await Until(() => Shown() is not null);
            var dialog = Shown()!;
            fill(dialog);
            dialog.PrimaryCommand.Execute(null);
            await pending;
        }
    }

    /// <summary>
    /// Gives up after about five seconds (250 × 20 ms). The final assertion then fails if the
    /// condition still does not hold.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 250 && !condition(); i++) await Task.Delay(20);
        Assert.True(condition());
    }

    private static async Task<Opened> Open()
    {
        var services = App.BuildServices();
        var client = services.GetRequiredService<RepositoryClient>();
        var version = (await client.GetVersionsAsync("quarry", "copper-age")).Single(v => v.VersionId == "1.4.0");
        // The downloaded pack is imported under the name "Copper", with its repository, project
        // and version recorded as the instance's source.
        var key = services.GetRequiredService<InstanceStore>().Import(await client.DownloadAsync(version), "Copper",
            new InstanceSource("quarry", "copper-age", "1.4.0"));
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(key, "InstanceSetupPage"));
        var host = Assert.IsType<InstancePage>(window.Frame.Content);
        var page = Assert.IsType<InstanceSetupPage>(host.FindControl<Frame>("Subframe")!.Content);
        var model = Assert.IsType<InstanceSetupPageModel>(page.DataContext);
        // Waiting for every entry's Info ensures that the tests see fully loaded entries.
        await Until(() => !model.IsRefreshing && model.Entries.All(e => e.Info is not null));
        return new Opened(services, window, model);
    }

    /// <summary>
    /// Lists project ids in Stage order and skips headers, which is what the user sees after
    /// filtering.
    /// </summary>
    private static string[] Shown(InstanceSetupPageModel model) =>
        model.Stage.OfType<PackageListItemBase.Entry>().Select(e => e.Package.ProjectId).ToArray();

    [AvaloniaFact]
    public async Task The_modpack_is_the_reference_and_its_packages_are_listed_under_its_group()
    {
        var page = await Open();

        // The reference is loaded on demand through LoadAsync.
        var reference = Assert.IsType<InstanceReferenceModel>(await page.Model.Reference!.LoadAsync());
        Assert.Equal(("Copper Age", "Copper Age 1.4.0", "quarry"), (reference.Name, reference.Version, reference.SourceLabel));
        // The modpack's packages sit under one header group, whose two members precede any other
        // group.
        var header = Assert.IsType<PackageListItemBase.Header>(page.Model.Stage[0]);
        Assert.Equal(2, header.Group.Count);
        Assert.Equal(["pocket-furnace", "better-barrels"], Shown(page.Model));
        // With no filter set, the filtered count equals the total.
        Assert.Equal((2, 2), (page.Model.FilteredCount, page.Model.TotalCount));
    }

    [AvaloniaFact]
    public async Task Filters_narrow_the_list_by_text_status_source_and_kind()
    {
        var page = await Open();
        // The added package carries no Source, so it counts as the user's own rather than the
        // pack's.
        await page.Model.AddPackagesAsync([new InstancePackage { Label = "quarry", ProjectId = "lantern-lights" }]);
        page.Model.Entries.Single(e => e.Package.ProjectId == "better-barrels").IsEnabled = false;

        // A Value of false on the enabled filter keeps only disabled packages.
        page.Model.FilterEnabled = new FilterModel { Label = "Enum_Disabled", Value = false };
        Assert.Equal(["better-barrels"], Shown(page.Model));
        page.Model.FilterEnabled = null;
        // A Value of false on the source filter keeps only packages that did not come from the
        // pack.
        page.Model.FilterSource = new FilterModel { Label = "InstanceSetupPage_SourceLocalText", Value = false };
        Assert.Equal(["lantern-lights"], Shown(page.Model));
        Assert.True(page.Model.IsFilterActive);
        page.Model.FilterSource = null;
        page.Model.FilterKind = new FilterModel { Label = "ResourceKind_ShaderPack", Value = ResourceKind.ShaderPack };
        Assert.Empty(Shown(page.Model));
        page.Model.FilterKind = null;
        page.Model.FilterText = "!pocket";
        Assert.Equal(["pocket-furnace"], Shown(page.Model));
        // Reset clears every filter, so all three packages count again.
        page.Model.Reset();
        Assert.Equal(3, page.Model.FilteredCount);
    }

    [AvaloniaFact]
    public async Task Switching_off_removing_and_adding_packages_is_kept_in_the_profile()
    {
        var page = await Open();
        var store = page.Services.GetRequiredService<InstanceStore>();

        page.Model.Entries[0].IsEnabled = false;
        await page.Model.AddPackagesAsync([new InstancePackage { Label = "quarry", ProjectId = "lantern-lights" }]);
        var added = page.Model.Entries.Single(e => e.Package.ProjectId == "lantern-lights");
        // Packages added by the user can be removed, unlike the pack's own.
        Assert.True(added.IsRemovable);
        page.Model.RemovePackageCommand.Execute(added);

        var saved = new InstanceStore()[page.Model.Key];
        // The saved profile holds only the two pack packages, with the first switched off.
        Assert.Equal([false, true], saved.Packages.Select(p => p.IsEnabled));
        Assert.DoesNotContain(saved.Packages, p => p.ProjectId == "lantern-lights");
        // The provider's in-memory store agrees with the saved file.
        Assert.Equal(2, store[page.Model.Key].Packages.Count);
    }

    [AvaloniaFact]
    public async Task Get_more_opens_the_explorer_for_the_instance_and_the_applied_packages_are_listed()
    {
        var page = await Open();
        // Navigates the main frame itself to the explorer, scoped to this instance.
        page.Model.GetMoreCommand.Execute(null);
        var explorer = Assert.IsType<ExplorerPageModel>(Assert.IsType<ExplorerPage>(page.Window.Frame.Content).DataContext);
        async Task<ExhibitModel> Find(string id)
        {
            // Waits until a fetch has finished and reported a total before looking up a project.
            await Until(() => explorer.Exhibits is { IsFetching: false, Total: not null });
            return explorer.Exhibits!.Single(x => x.ProjectId == id);
        }
        // Only the mods of the instance's 1.20.1 and forge are listed.
        await Find("hearth-core");
        Assert.Equal(["better-barrels", "hearth-core", "pocket-furnace"], explorer.Exhibits!.Select(x => x.ProjectId).Order().ToArray());

        // Staged for applying. Changing the kind triggers a new fetch, which Find waits out.
        explorer.AddCommand.Execute(await Find("hearth-core"));
        explorer.SelectedKind = ResourceKind.ResourcePack;
        explorer.AddCommand.Execute(await Find("crisp-ui"));
        explorer.ApplyCommand.Execute(null);
        // Applying and then going back returns to the instance page, where the new packages are
        // loaded.
        page.Window.Frame.GoBackCommand.Execute(null);

        Assert.IsType<InstancePage>(page.Window.Frame.Content);
        await Until(() => Shown(page.Model).Length == 4 && !page.Model.IsRefreshing);
        // The new packages follow the pack's, in the order they were added, and each gets its
        // Info.
        Assert.Equal(["pocket-furnace", "better-barrels", "hearth-core", "crisp-ui"], Shown(page.Model));
        Assert.All(page.Model.Entries, e => Assert.NotNull(e.Info));
    }

    [AvaloniaFact]
    public async Task Switching_the_modpack_version_replaces_its_packages_keeps_the_users_own_and_updates_the_header()
    {
        var page = await Open();
        page.Model.Entries[0].IsEnabled = true;
        await page.Model.AddPackagesAsync([new InstancePackage { Label = "quarry", ProjectId = "lantern-lights" }]);

        // The picker's Versions list is filled by the dialog, and 2.0.0 is chosen from it.
        await page.Confirm<ReferenceVersionPickerDialog>(page.Model.SwitchVersionCommand.ExecuteAsync(null),
            d => d.Result = d.Versions!.Single(v => v.VersionId == "2.0.0"));
        await Until(() => !page.Model.IsRefreshing);

        var profile = page.Services.GetRequiredService<InstanceStore>()[page.Model.Key];
        Assert.Equal("2.0.0", profile.Source!.VersionId);
        // The pack's packages are replaced by those of 2.0.0, and the user's own package is kept
        // and stays without a Source.
        Assert.Equal(["hearth-core", "lantern-lights"], Shown(page.Model));
        Assert.Null(Assert.Single(profile.Packages, p => p.ProjectId == "lantern-lights").Source);
        // Game version and loader are taken from the new pack version.
        Assert.Equal(("1.21.1", "fabric"), (profile.Version, profile.Loader));
        // Drains posted UI work so that the instance page header reflects the switch before it is
        // read.
        global::Avalonia.Threading.Dispatcher.UIThread.RunJobs();
        var header = Assert.IsType<InstancePageModel>(Assert.IsType<InstancePage>(page.Window.Frame.Content).DataContext).Basic;
        Assert.Equal(("1.21.1", "Fabric"), (header.Version, header.LoaderLabel));
    }

    [AvaloniaFact]
    public async Task The_package_list_is_written_as_csv_and_read_back()
    {
        var page = await Open();
        var path = Path.Combine(Program.DataFolder, "list.csv");

        await page.Confirm<PackageListExporterDialog>(page.Model.ExportListCommand.ExecuteAsync(null), d => d.Result = path);

        // Read back from the file, the pack's packages keep their order but come back without
        // Source.
        var read = InstanceSetupPageModel.FromCsv(await File.ReadAllTextAsync(path));
        Assert.Equal(["pocket-furnace", "better-barrels"], read.Select(p => p.ProjectId));
        Assert.All(read, p => Assert.Null(p.Source));
        // The header is the first line, so [1] is the first data row. The id contains a comma and
        // quotes, so it is wrapped in quotes with each inner quote doubled: b,"c" becomes
        // "b,""c""".
        Assert.StartsWith("a,\"b,\"\"c\"\"\",,true,",
            InstanceSetupPageModel.ToCsv([new InstancePackage { Label = "a", ProjectId = "b,\"c\"" }]).Split('\n')[1]);
        // Input of this shape is rejected with InvalidDataException rather than producing
        // packages.
        Assert.Throws<InvalidDataException>(() => InstanceSetupPageModel.FromCsv("h\n,x\n"));
    }

    [AvaloniaFact]
    public async Task The_dependency_graph_links_enabled_packages_to_their_dependencies_and_marks_missing_ones()
    {
        var page = await Open();
        await page.Model.AddPackagesAsync([new InstancePackage { Label = "quarry", ProjectId = "lantern-lights" }]);
        // The disabled package counts in the total but is hidden from the graph.
        page.Model.Entries.Single(e => e.Package.ProjectId == "better-barrels").IsEnabled = false;

        page.Model.OpenDependencyGraphCommand.Execute(null);
        var modal = page.Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<InstanceDependencyGraphModal>().Single();
        var graph = Assert.IsType<InstanceDependencyGraphModalModel>(modal.DataContext);
        // Loading must finish before the counts are read.
        await graph.Loading;

        // Three packages in all, two visible and one hidden. There is one dependency edge, and one
        // dependency is missing because it is not among the instance's packages.
        Assert.Equal((3, 2, 1, 1, 1), (graph.TotalPackageCount, graph.VisiblePackageCount, graph.HiddenPackageCount,
            graph.DependencyCount, graph.MissingCount));
        // Node ids take the form label:projectId.
        graph.SelectNodeCommand.Execute("quarry:lantern-lights");
        // The single dependency of lantern-lights is hearth-core, which the instance does not
        // contain.
        Assert.Equal([new DependencyEntry("quarry:hearth-core", "hearth-core", true, true)], graph.SelectedDependencies);
        Assert.True(graph.SelectedNode!.IsSelected);
    }

    [AvaloniaFact]
    public async Task Rules_made_in_the_rules_modals_are_kept_and_deploy_places_the_packages_by_them()
    {
        var page = await Open();
        // Each modal opens in a new overlay panel, so the last panel holds the one on top.
        Modal Top() => page.Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Modal>().Single();
        // Walks rules → new rule → selectors → new selector. It saves the selector, dismisses the
        // selectors modal and then saves the rule. Because Top() must be the right modal at each
        // step, this order cannot change.
        async Task AddRule(Action<ProfileRuleModalModel> set, Func<ProfileRuleSelectorModalModel, Task> pick)
        {
            ((ProfileRulesModalModel)Top().DataContext!).AddRuleCommand.Execute(null);
            var rule = (ProfileRuleModalModel)Top().DataContext!;
            set(rule);
            rule.EditSelectorsCommand.Execute(null);
            ((ProfileRuleSelectorsModalModel)Top().DataContext!).AddSelectorCommand.Execute(null);
            var selector = (ProfileRuleSelectorModalModel)Top().DataContext!;
            await pick(selector);
            selector.SaveCommand.Execute(Top());
            Top().Dismiss();
            rule.SaveCommand.Execute(Top());
        }

        page.Model.EditRulesCommand.Execute(null);
        await AddRule(r =>
        {
            r.ApplyPresetCommand.Execute("tacz");
            r.Normalizing = true;
        }, s =>
        {
            s.Type = SelectorType.Pref;
            // The Pref selector's pick dialog is answered with its first list item.
            return page.Confirm<Dialog>(s.PickCommand.ExecuteAsync(null), d => ((ListBox)d.Content!).SelectedIndex = 0);
        });
        await AddRule(r => r.Skipping = true, s =>
        {
            (s.Type, s.Kind) = (SelectorType.Kind, ResourceKind.Mod);
            return Task.CompletedTask;
        });
        // Deploys directly through the launcher so that the rules act on the build folder.
        await page.Services.GetRequiredService<InstanceLauncher>().DeployAsync(page.Model.Key, TestContext.Current.CancellationToken);

        Assert.Equal(2, new InstanceStore()[page.Model.Key].Rules.Count);
        var build = InstanceStore.BuildFolderOf(page.Model.Key);
        // pocket-furnace is placed under tacz by the first rule. No mods folder appears, because
        // the skipping rule keeps the remaining mods out.
        Assert.True(File.Exists(Path.Combine(build, "tacz", "pocket-furnace.jar")));
        Assert.False(Directory.Exists(Path.Combine(build, "mods")));
    }

    [AvaloniaFact]
    public async Task Packages_are_moved_into_collections_which_are_reordered_and_disbanded()
    {
        var page = await Open();
        await page.Model.AddPackagesAsync([
            new InstancePackage { Label = "quarry", ProjectId = "lantern-lights", Collection = "A" },
            new InstancePackage { Label = "quarry", ProjectId = "hearth-core", Collection = "B" }]);
        string[] Groups() => page.Model.Stage.OfType<PackageListItemBase.Header>().Select(h => h.Group.Name).ToArray();
        var a = page.Model.Stage.OfType<PackageListItemBase.Header>().Single(h => h.Group.Name == "A").Group;
        var b = page.Model.Stage.OfType<PackageListItemBase.Header>().Single(h => h.Group.Name == "B").Group;

        // Raising B moves it ahead of A, while the modpack's group stays first.
        page.Model.RaiseGroupPriorityCommand.Execute(b);
        Assert.Equal(["Copper Age", "B", "A"], Groups());
        var lights = page.Model.Entries.Single(e => e.Package.ProjectId == "lantern-lights");
        var modpack = page.Model.Entries.Single(e => e.Package.ProjectId == "pocket-furnace");
        // A package that belongs to the modpack cannot be dropped into a collection.
        Assert.False(page.Model.MovePackageToCollectionCommand.CanExecute(new InstanceSetupDragSurface.DropRequest(modpack, b)));
        // Moving the last package out of A leaves A empty, and A disappears.
        page.Model.MovePackageToCollectionCommand.Execute(new InstanceSetupDragSurface.DropRequest(lights, b));
        Assert.Equal(["Copper Age", "B"], Groups());
        // Disbanding needs a confirmation and clears Collection on B's packages.
        await page.Confirm<Dialog>(page.Model.DisbandGroupCommand.ExecuteAsync(b), _ => { });

        Assert.Equal(["Copper Age"], Groups());
        Assert.All(new InstanceStore()[page.Model.Key].Packages, p => Assert.Null(p.Collection));
    }

    [AvaloniaFact]
    public async Task A_recipe_is_imported_as_a_collection_and_batch_commands_act_on_the_filtered_packages()
    {
        var page = await Open();
        var recipes = page.Services.GetRequiredService<RecipeStore>();
        // A saved recipe with one tagged package is available to import.
        var key = recipes.Create("Lights", null);
        recipes[key].Items.Add(new RecipePackage { Label = "quarry", ProjectId = "lantern-lights", Tags = ["light"] });
        recipes.Save(key);

        // The recipe is picked from the import dialog's list, and its name becomes the collection
        // name.
        await page.Confirm<Dialog>(page.Model.ImportRecipeCommand.ExecuteAsync(null), d => ((ListBox)d.Content!).SelectedIndex = 0);
        Assert.Equal("Lights", page.Model.Entries.Single(e => e.Package.ProjectId == "lantern-lights").Package.Collection);

        page.Model.FilterTags.Single(t => t.Name == "light").IsSelected = true;
        // Only the packages left by the tag filter are disabled, here lantern-lights, which is the
        // third entry.
        page.Model.BatchDisableCommand.Execute(null);
        Assert.Equal([true, true, false], page.Model.Entries.Select(e => e.IsEnabled));
    }
}
