/*
 * Runs the program's repository client against a repository server started for each test on a free
 * loopback port. InitializeAsync starts the server and points a client at its address, and
 * DisposeAsync disposes both. The tests check search filtering and totals, paging across fetches,
 * version filtering by game version and loader, downloading into the cache, and the error raised
 * by an unreachable server.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Services;
using RepositoryServer;
using TridentCore.Abstractions.Repositories.Resources;
using Xunit;

namespace Polymerium.Tests;

/// <summary>The program's client against the stand-in server, started here on a free loopback port.</summary>
public sealed class RepositoryClientTests : IAsyncLifetime
{
    /// <summary>
    /// Assigned in InitializeAsync, which xUnit runs before each test on a new instance, so no test
    /// shares a server.
    /// </summary>
    private Server _server = null!;
    private RepositoryClient _client = null!;

    public ValueTask InitializeAsync()
    {
        // A free port lets several test classes run servers at the same time without clashing.
        _server = Server.Start(TestApp.FreePort(), Server.DefaultDataFolder);
        _client = new RepositoryClient(_server.BaseAddress);
        return ValueTask.CompletedTask;
    }

    public async ValueTask DisposeAsync()
    {
        _client.Dispose();
        await _server.DisposeAsync();
    }

    [Fact]
    public async Task A_search_by_kind_and_game_version_returns_only_the_matching_projects_and_their_total()
    {
        // Search returns a result list that holds nothing until FetchAsync loads a page.
        var results = _client.Search("quarry", null, ResourceKind.Mod, "1.20.1", null);
        await results.FetchAsync(TestContext.Current.CancellationToken);

        // Five mods match 1.20.1 and all fit on the first page, so HasNext is false.
        Assert.Equal(5, results.Total);
        Assert.Equal(5, results.Count);
        Assert.False(results.HasNext);
        Assert.All(results, exhibit => Assert.Equal(ResourceKind.Mod, exhibit.Kind));
        // Every matched project has at least one version for that game version.
        foreach (var exhibit in results)
            Assert.NotEmpty(await _client.GetVersionsAsync("quarry", exhibit.ProjectId, "1.20.1",
                token: TestContext.Current.CancellationToken));
    }

    [Fact]
    public async Task The_next_page_continues_where_the_first_ended()
    {
        var token = TestContext.Current.CancellationToken;
        // One request with a page size of 100 gives the reference order to compare against.
        var all = await _client.SearchAsync("quarry", null, ResourceKind.Mod, "1.20.1", null, 0, 100, token);
        // With a page size of 2, the first fetch holds two items and the second appends the next
        // two, four in all.
        var results = _client.Search("quarry", null, ResourceKind.Mod, "1.20.1", null, pageSize: 2);

        await results.FetchAsync(token);
        Assert.Equal(all.Items.Take(2).Select(e => e.ProjectId), results.Select(e => e.ProjectId));
        Assert.True(results.HasNext);

        await results.FetchAsync(token);
        Assert.Equal(all.Items.Take(4).Select(e => e.ProjectId), results.Select(e => e.ProjectId));
    }

    [Fact]
    public async Task A_projects_versions_are_filtered_by_game_version_and_loader()
    {
        // Filtering by both 1.21.1 and quilt leaves exactly one version.
        var versions = await _client.GetVersionsAsync("quarry", "lantern-lights", "1.21.1", "quilt",
            TestContext.Current.CancellationToken);

        var version = Assert.Single(versions);
        Assert.Equal("3.1.0", version.VersionId);
        Assert.Contains("1.21.1", version.GameVersions);
        Assert.Contains("quilt", version.Loaders);
        Assert.Contains(version.Dependencies, d => d.ProjectId == "hearth-core" && d.IsRequired);
    }

    [Fact]
    public async Task A_download_writes_the_file_the_server_holds_into_the_cache()
    {
        var token = TestContext.Current.CancellationToken;
        var version = (await _client.GetVersionsAsync("quarry", "hearth-core", "1.20.1", "forge", token)).First();

        // The file is saved under the data folder's cache, byte for byte as the server holds it.
        var path = await _client.DownloadAsync(version, token);

        Assert.StartsWith(Path.Combine(Program.DataFolder, "cache"), path);
        Assert.Equal(await File.ReadAllBytesAsync(Path.Combine(_server.DataFolder, "files", version.FileName), token),
            await File.ReadAllBytesAsync(path, token));
    }

    [Fact]
    public async Task An_unreachable_server_gives_the_clients_error_without_hanging()
    {
        // Nothing listens on a freshly found free port, so the request fails.
        using var client = new RepositoryClient(new Uri($"http://127.0.0.1:{TestApp.FreePort()}/"));

        var token = TestContext.Current.CancellationToken;
        // WaitAsync caps the wait at ten seconds, so a hang fails the test instead of blocking it.
        await Assert.ThrowsAsync<RepositoryException>(() =>
            client.GetRepositoriesAsync(token).WaitAsync(TimeSpan.FromSeconds(10), token));
    }
}
