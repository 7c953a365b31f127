/*
 * Exercises the package explorer for one instance through the app's service container and main
 * window. Open creates a new instance, navigates to the explorer with that instance's key, and
 * waits until the first search has settled. Every later check of results waits again through
 * Searched, because search runs asynchronously after each change. Until is the shared polling loop
 * for those waits and for navigation. The tests cover filtering by kind, version and loader;
 * pending additions that are applied or dismissed; favourites kept in configuration; and falling
 * back when the instance key is unknown.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.Toasts;
using TridentCore.Abstractions.Repositories.Resources;
using Xunit;

namespace Polymerium.Tests;

/// <summary>ExplorerPage for one instance as the window joins it, against the stand-in server started here.</summary>
public sealed class ExplorerTests : StandInServerTests
{
    private sealed record Opened(IServiceProvider Services, MainWindow Window, ExplorerPageModel Model, string Key)
    {
        /// <summary>
        /// Ids and Exhibit read the current result list, so they are only meaningful after a search
        /// has settled.
        /// </summary>
        public string[] Ids => Model.Exhibits!.Select(x => x.ProjectId).ToArray();

        public ExhibitModel Exhibit(string id) => Model.Exhibits!.Single(x => x.ProjectId == id);

        /// <summary>
        /// Waits until no fetch is running and a total has been reported.
        /// </summary>
        public Task Searched() => Until(() => Model.Exhibits is { IsFetching: false, Total: not null });
    }

    private static async Task Until(Func<bool> condition)
    {
        // Polls every 20 ms and fails after 500 tries, about ten seconds.
        for (var i = 0; !condition(); i++)
        {
            Assert.True(i < 500, "timed out");
            await Task.Delay(20);
        }
    }

    /// <summary>Opens the explorer for a new instance, as the instance's setup page does with its key.</summary>
    private static async Task<Opened> Open(string version = "1.20.1", string? loader = "fabric")
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        // A new instance on every call keeps packages applied in one test out of another.
        var key = services.GetRequiredService<InstanceStore>().Create("Explored", version, loader);
        services.GetRequiredService<NavigationService>().Navigate("ExplorerPage", key);
        var page = new Opened(services, window,
            Assert.IsType<ExplorerPageModel>(Assert.IsType<ExplorerPage>(window.Frame.Content).DataContext), key);
        // The page searches on arrival; waiting here lets each test start from a finished result.
        await page.Searched();
        return page;
    }

    [AvaloniaFact]
    public async Task Packages_are_searched_by_kind_and_filtered_by_the_instance_version_and_loader()
    {
        var page = await Open();
        // No repository offers modpacks on this page, and mods are the initial kind.
        Assert.All(page.Model.Repositories, r => Assert.DoesNotContain(ResourceKind.Modpack, r.Kinds));
        Assert.Equal(ResourceKind.Mod, page.Model.SelectedKind);
        // Mods of 1.20.1 for fabric only: not pocket-furnace (forge), not quiet-caves (1.19.2).
        Assert.Equal(["hearth-core", "lantern-lights", "trail-markers"], page.Ids.Order().ToArray());

        // With the filter off, entries for other loaders and versions appear too.
        page.Model.IsFilterEnabled = false;
        await page.Searched();
        Assert.Contains("pocket-furnace", page.Ids);
        Assert.Contains("quiet-caves", page.Ids);

        // Changing the kind starts a new search, hence the wait.
        page.Model.SelectedKind = ResourceKind.ShaderPack;
        await page.Searched();
        Assert.Equal(["dawnlight", "mistvale"], page.Ids.Order().ToArray());
    }

    [AvaloniaFact]
    public async Task Pending_changes_are_applied_to_the_instance_or_dismissed()
    {
        var page = await Open();
        page.Model.AddCommand.Execute(page.Exhibit("lantern-lights"));
        page.Model.AddCommand.Execute(page.Exhibit("hearth-core"));
        // Removing from pending undoes only the second addition.
        page.Model.RemoveFromPendingCommand.Execute(page.Exhibit("hearth-core"));
        Assert.Equal(["lantern-lights"], page.Model.AddedPackages.Select(x => x.ProjectId));

        // Dismissing clears every pending addition.
        page.Model.DismissCommand.Execute(null);
        Assert.Empty(page.Model.AddedPackages);

        page.Model.AddCommand.Execute(page.Exhibit("trail-markers"));
        page.Model.ApplyCommand.Execute(null);
        Assert.Empty(page.Model.AddedPackages);
        // A new store reads what was saved, so this confirms that Apply persisted the package,
        // with no version pinned when it is added from the list.
        var saved = new InstanceStore()[page.Key].Packages.Single();
        Assert.Equal(("quarry", "trail-markers", null), (saved.Label, saved.ProjectId, saved.VersionId));

        // An installed package is not added twice; a version chosen in its toast modifies it.
        page.Model.AddCommand.Execute(page.Exhibit("trail-markers"));
        // The package is already installed, so adding it again queues nothing.
        Assert.Empty(page.Model.AddedPackages);
        await page.Model.ViewPackageCommand.ExecuteAsync(page.Exhibit("trail-markers"));
        var toast = page.Window.Overlay.GetLogicalDescendants().OfType<ExhibitModpackToast>().Single();
        var model = Assert.IsType<ExhibitModpackModel>(toast.DataContext);
        // Choosing a version in the toast and installing records a modification, which Apply then
        // saves as the package's version.
        model.SelectedVersion = model.Versions.Single(x => x.Version.VersionId == "1.1.0-alpha");
        model.InstallCommand.Execute(null);
        Assert.Equal(["trail-markers"], page.Model.ModifiedPackages.Select(x => x.ProjectId));
        page.Model.ApplyCommand.Execute(null);
        Assert.Equal("1.1.0-alpha", new InstanceStore()[page.Key].Packages.Single().VersionId);
    }

    [AvaloniaFact]
    public async Task Favourites_are_kept_in_the_settings()
    {
        var page = await Open();
        page.Model.FavoriteCommand.Execute(page.Exhibit("lantern-lights"));
        Assert.True(page.Exhibit("lantern-lights").IsFavorite);
        // Favourites are stored as the repository label and the project id joined by a slash.
        Assert.Contains("quarry/lantern-lights", new ConfigurationService().Value.FavoriteProjects);

        page.Model.SearchCommand.Execute(null);
        await page.Searched();
        // A fresh search marks the exhibit again from the saved favourites.
        Assert.True(page.Exhibit("lantern-lights").IsFavorite);
    }

    [AvaloniaFact]
    public async Task A_missing_instance_goes_back_to_the_nearest_landing_page()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var navigation = services.GetRequiredService<NavigationService>();
        navigation.Navigate("LandingPage");
        var landing = window.Frame.Content;
        navigation.Navigate("InstancesPage");
        navigation.Navigate("ExplorerPage", "no-such-instance");
        // The unknown key makes the explorer leave; Same shows that the earlier landing page
        // object is reused rather than a new one created.
        await Until(() => window.Frame.Content is LandingPage);
        Assert.Same(landing, window.Frame.Content);

        // With no such page behind, it is navigated to.
        Assert.False(navigation.TryBackTo(typeof(InstancesPage)));
        Assert.IsType<InstancesPage>(window.Frame.Content);
    }
}
