/*
 * Tests the landing page model: statistics drawn from the stores and play records, the update
 * check and install against a local RepositoryServer, the news feed and its retry, playing from
 * the page, version comparison, and the WaterfallPanel layout. Open points the repository client
 * at a port through an environment variable and then builds services. The constructor captures the
 * earlier value and Dispose puts it back, so the process environment is restored after each test.
 * Tests that need no feed pass a free port with no server listening.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using CommunityToolkit.Mvvm.Messaging;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using RepositoryServer;
using Xunit;

namespace Polymerium.Tests;

/// <summary>LandingPage's model as the window joins it, each test in a data folder of its own.</summary>
public sealed class LandingTests : FreshDataFolderTests
{
    /// <summary>
    /// The value is captured when the test object is built, before any Open overwrites it.
    /// </summary>
    private readonly string? _address = Environment.GetEnvironmentVariable(RepositoryClient.BaseAddressVariable);

    public override void Dispose()
    {
        base.Dispose();
        Environment.SetEnvironmentVariable(RepositoryClient.BaseAddressVariable, _address);
    }

    /// <summary>
    /// With no server on the port, every feed request fails.
    /// </summary>
    private static (IServiceProvider Services, MainWindow Window, LandingPageModel Model) Open(int port)
    {
        Environment.SetEnvironmentVariable(RepositoryClient.BaseAddressVariable, $"http://127.0.0.1:{port}/");
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("LandingPage");
        return (services, window, Assert.IsType<LandingPageModel>(Assert.IsType<LandingPage>(window.Frame.Content).DataContext));
    }


    [AvaloniaFact]
    public void Counts_statistics_and_the_instance_played_last_come_from_the_stores_and_records()
    {
        // The records below sum to 90, 45 and 60 minutes, which is 195 minutes or 3.25 hours.
        // There are three sessions, and they fall on two distinct days, day and day+2. One session
        // belongs to an instance key that does not exist.
        var store = new InstanceStore();
        var alpha = store.Create("Alpha", "1.20.1", "fabric");
        store.Create("Beta", "1.21.1", null);
        new AccountStore().Add("Steve");
        // Early in the day in UTC, so that every session starts on the same local day in any time zone.
        var day = new DateTimeOffset(2026, 11, 1, 6, 0, 0, TimeSpan.Zero);
        File.WriteAllText(InstanceLauncher.RecordsPath, JsonSerializer.Serialize(new[]
        {
            new PlaySession(alpha, "Steve", day, day.AddMinutes(90), 0),
            new PlaySession(alpha, "Steve", day.AddDays(2), day.AddDays(2).AddMinutes(45), 0),
            new PlaySession("deleted", "Steve", day.AddDays(2).AddHours(1), day.AddDays(2).AddHours(2), 0)
        }));

        // The free port has no server, so these figures come only from the stores and the records
        // file.
        var (_, _, model) = Open(TestApp.FreePort());

        Assert.Equal((2, 1), (model.InstanceCount, model.AccountCount));
        // PlayCount includes the session of the missing instance.
        Assert.Equal((3, 2), (model.PlayCount, model.ActiveDays));
        Assert.Equal(3.25, model.PlayTime, 6);
        var recent = Assert.IsType<RecentPlayModel>(model.RecentPlay);
        // The recent play counts only Alpha's sessions: 90 + 45 = 135 minutes over 2 sessions.
        // LastPlayedAt is the start of its latest session, not its end.
        Assert.Equal(("Alpha", 2, TimeSpan.FromMinutes(135)), (recent.Basic.Name, recent.Sessions, recent.PlayTime));
        Assert.Equal(day.AddDays(2), recent.LastPlayedAt);
    }

    [AvaloniaFact]
    public async Task A_newer_release_shows_the_update_with_its_notes_and_the_news_come_from_the_feed()
    {
        await using var server = Server.Start(TestApp.FreePort(), Server.DefaultDataFolder);
        var (services, window, model) = Open(server.BaseAddress.Port);

        // UpdateCheck is a task the model runs by itself, so it is awaited before UpdateInfo is
        // read.
        await model.UpdateCheck;
        Assert.Equal("1.1.0", model.UpdateInfo?.Version);
        // LoadAsync yields a list of MinecraftNewsModel items, compared here in feed order.
        var news = Assert.IsAssignableFrom<IList>(await model.MinecraftNewsLazyList.LoadAsync()).Cast<MinecraftNewsModel>().ToList();
        Assert.Equal(["Deeper caves are on their way", "Snapshot 26w45a", "Harvest festival recap"], news.Select(x => x.Title));

        // The update dialog quotes the release notes. Pressing the secondary button declines it,
        // which must raise no notification.
        var updating = model.UpdateCommand.ExecuteAsync(model.UpdateInfo);
        var dialog = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Dialog>().Single();
        Assert.Contains(model.UpdateInfo!.Notes, dialog.Message);
        dialog.SecondaryCommand.Execute(null);
        await updating;
        Assert.Empty(services.GetRequiredService<NotificationService>().Notifications);
    }

    /// <summary>
    /// ConfirmUpdate waits for the update check, starts the update, presses the dialog's primary
    /// button and awaits the command.
    /// </summary>
    private static async Task ConfirmUpdate(MainWindow window, LandingPageModel model)
    {
        await model.UpdateCheck;
        var updating = model.UpdateCommand.ExecuteAsync(model.UpdateInfo);
        window.Overlay.Children.OfType<Panel>().Last().Children.OfType<Dialog>().Single().PrimaryCommand.Execute(null);
        await updating;
    }

    [AvaloniaFact]
    public async Task A_confirmed_update_downloads_the_release_package_and_starts_the_installer_with_it()
    {
        await using var server = Server.Start(TestApp.FreePort(), Server.DefaultDataFolder);
        var (_, window, model) = Open(server.BaseAddress.Port);
        Process? installer = null;
        // The started installer is reported through the default messenger. The test registers
        // itself to catch it and unregisters afterwards, so later tests send to no stale handler.
        WeakReferenceMessenger.Default.Register<UpdateInstallerStartedMessage>(this, (_, m) => installer = m.Installer);

        await ConfirmUpdate(window, model);
        WeakReferenceMessenger.Default.UnregisterAll(this);

        using var started = Assert.IsType<Process>(installer);
        // The installer's last argument is the downloaded package: it lies under the data folder
        // and is byte-for-byte the server's release archive.
        var package = started.StartInfo.ArgumentList.Last();
        Assert.StartsWith(Program.DataFolder, package);
        Assert.Equal(File.ReadAllBytes(Path.Combine(server.DataFolder, "files", "release-1.1.0.zip")), File.ReadAllBytes(package));
        await started.WaitForExitAsync(TestContext.Current.CancellationToken);
        Assert.Equal(0, started.ExitCode);
    }

    [AvaloniaFact]
    public async Task An_update_whose_package_is_missing_gives_the_danger_notification()
    {
        // Only the three JSON files are copied into a temp folder, so the release is still offered
        // but its package is not served. The download then fails with 404, which the
        // notification's description must include.
        var data = Directory.CreateTempSubdirectory().FullName;
        foreach (var name in new[] { "catalogue.json", "news.json", "releases.json" })
            File.Copy(Path.Combine(Server.DefaultDataFolder, name), Path.Combine(data, name));
        await using var server = Server.Start(TestApp.FreePort(), data);
        var (services, window, model) = Open(server.BaseAddress.Port);

        await ConfirmUpdate(window, model);

        var notification = Assert.Single(services.GetRequiredService<NotificationService>().Notifications);
        Assert.Equal((LanguageManager.Instance.AppUpdateModal_DownloadUpdateDangerNotificationTitle.Current(), GrowlLevel.Danger),
            (notification.Subject, notification.Level));
        Assert.Contains("404", notification.Description);
    }

    [AvaloniaFact]
    public async Task An_unreachable_feed_shows_no_update_and_a_retry_pulls_the_news_again()
    {
        // The first load fails with RepositoryException because nothing listens on the port. A
        // server is then started on the same port, and the retry replaces the lazy list with a new
        // one that loads all three items.
        var port = TestApp.FreePort();
        var (_, _, model) = Open(port);

        await model.UpdateCheck;
        Assert.Null(model.UpdateInfo);
        var failed = model.MinecraftNewsLazyList;
        await Assert.ThrowsAsync<RepositoryException>(failed.LoadAsync);

        await using var server = Server.Start(port, Server.DefaultDataFolder);
        model.RetryNewsPullCommand.Execute(null);
        Assert.NotSame(failed, model.MinecraftNewsLazyList);
        Assert.Equal(3, Assert.IsAssignableFrom<IList>(await model.MinecraftNewsLazyList.LoadAsync()).Count);
    }

    [AvaloniaFact]
    public async Task Playing_from_the_page_records_the_session_and_makes_it_the_recent_play()
    {
        var key = new InstanceStore().Create("Alpha", "1.20.1", null);
        new AccountStore().Add("Steve");
        var (_, _, model) = Open(TestApp.FreePort());
        Assert.Null(model.RecentPlay);

        // Playing from the landing page updates the statistics, making the played instance the
        // recent play with one session.
        await model.PlayCommand.ExecuteAsync(key);

        Assert.Equal(1, model.PlayCount);
        Assert.Equal((key, 1), (model.RecentPlay?.Basic.Key, model.RecentPlay?.Sessions));
    }

    /// <summary>
    /// The 1.0.0 against 1.0.0-beta case shows a release beats its own pre-release; a latest value
    /// that does not parse is never newer.
    /// </summary>
    [Theory]
    [InlineData("1.1.0", "1.0.0", true)]
    [InlineData("1.0.0", "1.0.0", false)]
    [InlineData("0.9.0", "1.0.0", false)]
    [InlineData("1.0.0", "1.0.0-beta", true)]
    [InlineData("not a version", "1.0.0", false)]
    public void A_release_is_newer_only_when_its_version_is_higher(string latest, string current, bool newer) =>
        Assert.Equal(newer, LandingPageModel.IsNewer(latest, current));

    [AvaloniaFact]
    public void The_waterfall_fills_the_shortest_column_and_an_unbounded_width_takes_one_row()
    {
        // At width 430, two columns fit (200 + 10 + 200 = 410) but three (620) do not. The heights
        // place as follows: 100 goes in column 0 at y 0; 50 goes in column 1 at y 0 and ends at
        // 50; 30 goes in the shorter column 1 at 50 + 10 = 60 and ends at 90; 20 goes in column 1
        // again at 100 and ends at 120. The desired size is therefore 410 by 120.
        var panel = new WaterfallPanel { ColumnWidth = 200, Spacing = 10 };
        foreach (var height in new[] { 100d, 50d, 30d, 20d }) panel.Children.Add(new Border { Height = height });

        panel.Measure(new Size(430, double.PositiveInfinity));
        panel.Arrange(new Rect(panel.DesiredSize));

        Assert.Equal(new Size(410, 120), panel.DesiredSize);
        Assert.Equal([new Point(0, 0), new Point(210, 0), new Point(210, 60), new Point(210, 100)],
            panel.Children.Select(x => x.Bounds.Position));
        // With unbounded width, each of the four items takes its own column: 4 × 200 + 3 × 10 =
        // 830 wide, and as tall as the tallest item, 100.
        panel.Measure(Size.Infinity);
        Assert.Equal(new Size(830, 100), panel.DesiredSize);
    }
}
