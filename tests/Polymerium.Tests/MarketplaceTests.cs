/*
 * Drives the marketplace through a real service container and main window. Open goes to the
 * portal, runs its search, and wraps the modpacks page that search leads to in Opened, then waits
 * for the first page of results. Searches finish asynchronously, so every check on results goes
 * through Searched, which polls with Until. The three tests cover three things: narrowing and
 * clearing filters, installing modpacks into the instance store and package cache, and the card,
 * details toast and favourites.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.VisualTree;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.Toasts;
using Polymerium.Avalonia.ViewModels;
using Xunit;

namespace Polymerium.Tests;

/// <summary>The marketplace's pages as the window joins them, against the stand-in server started here.</summary>
public sealed class MarketplaceTests : StandInServerTests
{
    /// <summary>
    /// Keeps the container, window and page model of one opened modpacks page; Services is kept so
    /// a later Open can reuse the same container and see what this one changed.
    /// </summary>
    private sealed record Opened(IServiceProvider Services, MainWindow Window, MarketplaceModpacksPageModel Model)
    {
        /// <summary>
        /// Project names in the order the page lists them; Exhibits is dereferenced without a
        /// check, so read this only after Searched.
        /// </summary>
        public string[] Names => Model.Exhibits!.Select(x => x.ProjectName).ToArray();

        /// <summary>Waits for the page's latest search to have its first page.</summary>
        public Task Searched() => Until(() => Model.Exhibits is { IsFetching: false, Total: not null });
    }

    /// <summary>
    /// Checks condition, then waits 20 ms between checks; returns at once if it already holds, and
    /// fails with "timed out" after 500 failed checks (at least ten seconds) instead of letting a
    /// test hang.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; !condition(); i++)
        {
            Assert.True(i < 500, "timed out");
            await Task.Delay(20);
        }
    }

    /// <summary>The portal's search opens the modpacks page with its query, as the side menu's entry leads there.</summary>
    private static async Task<Opened> Open(string? query = null, IServiceProvider? services = null)
    {
        // A new container gives fresh services; passing one in keeps its configuration and stores,
        // which the favourites check relies on.
        services ??= App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("MarketplacePortalPage");
        // Assert.IsType both fails the test if the frame shows another page and yields the typed
        // view model to work with.
        var portal = Assert.IsType<MarketplacePortalViewModel>(Assert.IsType<MarketplacePortalPage>(window.Frame.Content).DataContext);
        // The portal's search is what moves the frame to the modpacks page; a null query lists
        // every modpack, two in these tests.
        portal.SearchCommand.Execute(query);
        var page = new Opened(services, window,
            Assert.IsType<MarketplaceModpacksPageModel>(Assert.IsType<MarketplaceModpacksPage>(window.Frame.Content).DataContext));
        // Callers get the page only once its first search has a total, so they never read
        // half-loaded results.
        await page.Searched();
        return page;
    }

    [AvaloniaFact]
    public async Task The_portal_searches_modpacks_by_query_and_the_filters_narrow_and_clear()
    {
        var page = await Open("island");
        Assert.Equal("island", page.Model.QueryText);
        // Only the "quarry" repository is offered by the server these tests use.
        Assert.Equal(["quarry"], page.Model.Repositories.Select(x => x.Label));
        Assert.Equal(["Skyward Isles"], page.Names);

        // An empty query plus an explicit search lists both modpacks again.
        page.Model.QueryText = "";
        page.Model.SearchCommand.Execute(null);
        await page.Searched();
        Assert.Equal(2, page.Names.Length);

        // Setting SelectedVersion starts a new search by itself, with no command; on 1.21.1 only
        // Copper Age remains.
        page.Model.SelectedVersion = "1.21.1";
        await page.Searched();
        Assert.Equal(["Copper Age"], page.Names);
        // Clearing resets SelectedVersion at once, which is checked before waiting for the search
        // it triggers.
        page.Model.ClearFiltersCommand.Execute(null);
        Assert.Null(page.Model.SelectedVersion);
        await page.Searched();
        Assert.Equal(2, page.Names.Length);

        // Back leads to the portal because the portal's search navigated here.
        page.Window.Frame.GoBackCommand.Execute(null);
        Assert.IsType<MarketplacePortalPage>(page.Window.Frame.Content);
    }

    [AvaloniaFact]
    public async Task Installing_downloads_the_version_fitting_the_filters_and_imports_a_new_instance_each_time()
    {
        var page = await Open();
        // The version filter decides what installs: with 1.20.1 the installed version is 1.4.0,
        // not 2.0.0, which the details toast in the next test lists as newest.
        page.Model.SelectedVersion = "1.20.1";
        await page.Searched();
        var copper = page.Model.Exhibits!.Single(x => x.ProjectId == "copper-age");

        // Installing the same modpack twice imports two instances, the second named with a " 2"
        // suffix rather than replacing the first.
        await page.Model.InstallLatestCommand.ExecuteAsync(copper);
        await page.Model.InstallLatestCommand.ExecuteAsync(copper);

        var store = page.Services.GetRequiredService<InstanceStore>();
        Assert.Equal(["Copper Age", "Copper Age 2"], store.Keys.Select(x => store[x].Name).Order());
        var profile = store[store.Keys.Single(x => store[x].Name == "Copper Age")];
        // The instance records the repository label, project and exact version it came from.
        Assert.Equal(new InstanceSource("quarry", "copper-age", "1.4.0"), profile.Source);
        Assert.Equal(("1.20.1", "forge"), (profile.Version, profile.Loader));
        // The downloaded archive is cached under cache/packages/label/project/version inside the
        // data folder.
        Assert.True(File.Exists(Path.Combine(Program.DataFolder, "cache", "packages", "quarry", "copper-age", "1.4.0",
            "copper-age-1.4.0.zip")));

        page.Services.GetRequiredService<NavigationService>().Navigate("InstancesPage");
        var instances = Assert.IsType<InstancesPageModel>(Assert.IsType<InstancesPage>(page.Window.Frame.Content).DataContext);
        // The instances page counts both imports without any extra refresh.
        Assert.Equal(2, instances.TotalInstanceCount);
    }

    [AvaloniaFact]
    public async Task The_card_installs_through_the_page_the_toast_shows_the_versions_and_favourites_persist()
    {
        var page = await Open();
        // Showing the window lays the page out so its cards exist in the visual tree; until then
        // there are none to find.
        page.Window.Show();
        await Until(() => page.Window.GetVisualDescendants().OfType<ExhibitModpackButton>().Count() == 2);
        var install = page.Window.GetVisualDescendants().OfType<ExhibitModpackButton>().First()
            .GetVisualDescendants().OfType<Button>().Single(x => x.Classes.Contains("Primary"));
        // The card's primary button is bound to the page model's own install command instance, not
        // to a copy.
        Assert.Same(page.Model.InstallLatestCommand, install.Command);

        var copper = page.Model.Exhibits!.Single(x => x.ProjectId == "copper-age");
        page.Model.ViewModpackCommand.Execute(copper);
        // Viewing a modpack opens its toast in the window overlay, with the details model as its
        // DataContext.
        var toast = page.Window.Overlay.GetLogicalDescendants().OfType<ExhibitModpackToast>().Single();
        var details = Assert.IsType<ExhibitModpackModel>(toast.DataContext);
        // Versions load asynchronously and are listed newest first, and Display names the newest
        // version.
        await Until(() => details.Versions.Count == 2);
        Assert.Equal(["2.0.0", "1.4.0"], details.Versions.Select(x => x.Version.VersionId));
        Assert.Equal("Copper Age 2.0.0", details.Display);

        details.FavoriteCommand.Execute(copper);
        Assert.True(copper.IsFavorite);
        // A second Open on the same container still shows the favourite, so it is kept in
        // configuration; favouriting it again empties FavoriteProjects.
        var again = await Open(services: page.Services);
        Assert.True(again.Model.Exhibits!.Single(x => x.ProjectId == "copper-age").IsFavorite);
        again.Model.FavoriteCommand.Execute(again.Model.Exhibits!.Single(x => x.ProjectId == "copper-age"));
        Assert.Empty(page.Services.GetRequiredService<ConfigurationService>().Value.FavoriteProjects);
    }
}
