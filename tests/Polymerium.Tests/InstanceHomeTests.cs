/*
 * Drives the instance page through NavigationService into its home, activities and widgets
 * subframes, and reads each subpage's model from the DataContext of the subframe's content. Each
 * UI test builds its own service provider with one new instance. Open navigates anew on every
 * call, so the model it returns is built after any store changes made before it. A TcpListener
 * that never answers keeps a deployment waiting so that abort can be exercised. Statistics are
 * checked on ActivityStatistics.Of alone, and jar fixtures are built in memory as zip archives
 * that carry a fabric.mod.json.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.ModalModels;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModels;
using Polymerium.Avalonia.Widgets;
using TridentCore.Abstractions;
using Xunit;

namespace Polymerium.Tests;

/// <summary>The instance's home, activities and widgets subpages as the instance page opens them.</summary>
public sealed class InstanceHomeTests : FreshDataFolderTests
{
    /// <summary>
    /// Builds a fresh provider with App.BuildServices and creates one instance on 1.20.1 with null
    /// as the third argument. The MainWindow comes from the same provider, so navigation through
    /// that provider's NavigationService lands in this window.
    /// </summary>
    private static (IServiceProvider Services, MainWindow Window, string Key) Start()
    {
        var services = App.BuildServices();
        var key = services.GetRequiredService<InstanceStore>().Create("Alpha", "1.20.1", null);
        return (services, services.GetRequiredService<MainWindow>(), key);
    }

    /// <summary>
    /// Each step is an assertion: the window frame must hold an InstancePage, its "Subframe" must
    /// hold a Control, and that control's DataContext must be a T. Any mismatch fails the test
    /// instead of returning null.
    /// </summary>
    private static T Open<T>(IServiceProvider services, MainWindow window, string key, string subpage)
    {
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(key, subpage));
        var host = Assert.IsType<InstancePage>(window.Frame.Content);
        return Assert.IsType<T>(Assert.IsAssignableFrom<Control>(host.FindControl<Frame>("Subframe")!.Content).DataContext);
    }

    [AvaloniaFact]
    public async Task Play_without_an_account_says_so_and_with_one_runs_the_game_through_the_launch_bar_states()
    {
        var (services, window, key) = Start();
        var home = Open<InstanceHomePageModel>(services, window, key, "InstanceHomePage");
        // A freshly built provider has no accounts, so the home model starts without one.
        Assert.Null(home.Account);
        await home.PlayCommand.ExecuteAsync(null);
        // Only the subject is compared, against the current text of the localized title, so the
        // test does not depend on the UI language.
        Assert.Contains(services.GetRequiredService<NotificationService>().Notifications,
            x => x.Subject == LanguageManager.Instance.InstanceHomePage_AccountNotFoundDangerNotificationTitle.Current());

        services.GetRequiredService<AccountStore>().Add("Steve");
        // Reopened so that the model checked is one created after the account was added.
        home = Open<InstanceHomePageModel>(services, window, key, "InstanceHomePage");
        Assert.Equal("Steve", home.Account?.UserName);
        // Not awaited, so the launch bar's intermediate state can be observed while the run is in
        // progress.
        var playing = home.PlayCommand.ExecuteAsync(null);
        while (home.State != InstanceState.Running && !playing.IsCompleted) await Task.Delay(20, TestContext.Current.CancellationToken);
        // If the run finished before Running was ever seen, the polling loop exits on completion
        // and this check fails.
        Assert.Equal(InstanceState.Running, home.State);
        await playing;
        await Task.Delay(50, TestContext.Current.CancellationToken);
        // Draining the dispatcher queue applies any state change still posted to the UI thread, so
        // the reset to Idle is visible here.
        global::Avalonia.Threading.Dispatcher.UIThread.RunJobs();
        Assert.Equal(InstanceState.Idle, home.State);

        var activities = Open<InstanceActivitiesPageModel>(services, window, key, "InstanceActivitiesPage");
        // One finished run gives one session and one active day, with no crashes, and leaves no
        // running actions behind.
        Assert.Equal((1, 0, 1), (activities.Statistics.SessionCount, activities.Statistics.CrashCount, activities.Statistics.ActiveDays));
        Assert.Empty(activities.RunningActions);
    }

    [AvaloniaFact]
    public async Task Abort_stops_a_deployment_silently_and_records_no_session()
    {
        // A repository that takes requests and never answers keeps the deployment waiting until aborted.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the OS choose a free port. The listener never accepts or replies, so a
        // request sent to it stays unanswered.
        silent.Start();
        // Environment variables are process-wide, so the old value is kept for the finally block
        // to restore.
        var previous = Environment.GetEnvironmentVariable(RepositoryClient.BaseAddressVariable);
        Environment.SetEnvironmentVariable(RepositoryClient.BaseAddressVariable, $"http://127.0.0.1:{((IPEndPoint)silent.LocalEndpoint).Port}/");
        try
        {
            var (services, window, key) = Start();
            var store = services.GetRequiredService<InstanceStore>();
            // Saving a package makes deployment contact the repository, where it then waits on the
            // silent listener.
            store[key].Packages.Add(new InstancePackage { Label = "somewhere", ProjectId = "p" });
            store.Save(key);
            services.GetRequiredService<AccountStore>().Add("Steve");
            var home = Open<InstanceHomePageModel>(services, window, key, "InstanceHomePage");

            var playing = home.PlayCommand.ExecuteAsync(null);
            var launcher = services.GetRequiredService<InstanceLauncher>();
            // The state is already Deploying when ExecuteAsync hands back its task, before any
            // response could arrive.
            Assert.Equal(InstanceState.Deploying, launcher.StateOf(key));
            home.AbortCommand.Execute(null);
            // The timeout makes a deployment that ignores the abort fail the test instead of
            // hanging it.
            await playing.WaitAsync(TimeSpan.FromSeconds(10), TestContext.Current.CancellationToken);

            Assert.Equal(InstanceState.Idle, launcher.StateOf(key));
            Assert.Empty(services.GetRequiredService<NotificationService>().Notifications);
            // An aborted deployment writes no notification and no play record file.
            Assert.False(File.Exists(InstanceLauncher.RecordsPath));
        }
        finally
        {
            // Restored even on failure, so later tests are not pointed at a stopped listener.
            Environment.SetEnvironmentVariable(RepositoryClient.BaseAddressVariable, previous);
            silent.Stop();
        }
    }

    [Fact]
    public void Statistics_count_this_instances_sessions_rank_and_share_of_all_and_its_crashes()
    {
        var monday = new DateTimeOffset(2026, 12, 14, 10, 0, 0, TimeSpan.Zero);
        // Instance a has a two-hour session and a one-hour session three days earlier, and that
        // earlier one is the one with 1 in its last field. Instance b has one six-hour session.
        PlaySession[] sessions =
        [
            new("a", "Steve", monday, monday.AddHours(2), 0),
            new("a", "Steve", monday.AddDays(-3), monday.AddDays(-3).AddHours(1), 1),
            new("b", "Steve", monday.AddDays(-1), monday.AddDays(-1).AddHours(6), 0)
        ];

        var a = ActivityStatistics.Of("a", sessions, monday.AddDays(2));

        // The two sessions of a fall on two days. a ranks second of two, because b's six hours
        // exceed a's three.
        Assert.Equal((2, 2, 2, 2, 1), (a.SessionCount, a.ActiveDays, a.Rank, a.RankedCount, a.CrashCount));
        // The total is 2 h + 1 h = 3 h, the longest session is 2 h, and the average is 3 h / 2 =
        // 1.5 h.
        Assert.Equal((TimeSpan.FromHours(3), TimeSpan.FromHours(2), TimeSpan.FromHours(1.5)), (a.Total, a.Longest, a.Average));
        // The session three days before the reference time falls in the previous week, while the
        // reference session counts as this week.
        Assert.Equal((TimeSpan.FromHours(2), TimeSpan.FromHours(1)), (a.ThisWeek, a.LastWeek));
        // The share is 3 h out of 3 h + 6 h = 1/3, and the success rate is the one session of two
        // without a crash, 0.5.
        Assert.Equal((1 / 3.0, 0.5), (a.Share, a.SuccessRate));
    }

    [AvaloniaFact]
    public void Pinning_a_widget_keeps_it_in_the_profile_and_shows_it_on_the_home_page()
    {
        var (services, window, key) = Start();
        var widgets = Open<InstanceWidgetsViewModel>(services, window, key, "InstanceWidgetsPage");
        Assert.Equal(["Developer Toolbox", "Dummy"], widgets.Widgets.Select(w => w.Title));

        // Only the property is set, with no save call.
        widgets.Widgets.OfType<DummyWidget>().Single().IsPinned = true;

        // A separately constructed store reads the pin by the widget's type name, which shows that
        // setting the flag alone wrote it to the profile.
        Assert.Equal(["DummyWidget"], new InstanceStore()[key].PinnedWidgets);
        var home = Open<InstanceHomePageModel>(services, window, key, "InstanceHomePage");
        Assert.IsType<DummyWidget>(Assert.Single(home.PinnedWidgets));
    }

    [AvaloniaFact]
    public async Task The_toolbox_opens_the_scanner_which_lists_jars_embedded_in_the_instances_mods_under_jars_and_jarjar()
    {
        var (services, window, key) = Start();
        var mods = Directory.CreateDirectory(Path.Combine(InstanceStore.BuildFolderOf(key), "mods")).FullName;
        // big.jar nests lib 1.0 under META-INF/jars, other.jar nests lib 1.1 under
        // META-INF/jarjar, and plain.jar nests nothing.
        WriteJar(Path.Combine(mods, "big.jar"), "big", ("META-INF/jars/lib-1.0.jar", Jar("lib", "1.0")));
        WriteJar(Path.Combine(mods, "other.jar"), "other", ("META-INF/jarjar/lib-1.1.jar", Jar("lib", "1.1")));
        WriteJar(Path.Combine(mods, "plain.jar"), "plain");

        var toolbox = Open<InstanceWidgetsViewModel>(services, window, key, "InstanceWidgetsPage").Widgets.OfType<DeveloperToolboxWidget>().Single();
        toolbox.OpenJarInJarScannerCommand.Execute(null);
        // The scanner modal is the one in the most recently added overlay panel.
        var modal = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<JarInJarScannerWidgetModal>().Single();
        var scanner = Assert.IsType<JarInJarScannerWidgetModalModel>(modal.DataContext);
        await scanner.ScanCommand.ExecuteAsync(null);

        // Three jars are scanned and two nested mods are found. Both nested mods share the id lib,
        // so both count as duplicates.
        Assert.Equal((JarInJarScanState.Result, 3, 2, 2), (scanner.State, scanner.JarCount, scanner.HiddenModCount, scanner.DuplicateCount));
        // plain.jar is missing from the list because it embeds no jar.
        Assert.Equal(["big.jar", "other.jar"], scanner.FilteredEntries.Select(e => e.ContainerName));
        // DisplayName "Lib" is the name Jar writes: the id with its first character upper-cased.
        Assert.All(scanner.FilteredEntries, e => Assert.Equal(("lib", "Lib"), (e.ModId, e.DisplayName)));
        scanner.SearchText = "1.1";
        Assert.Equal("1.1", Assert.Single(scanner.FilteredEntries).Version);
    }

    /// <summary>
    /// Writes a fabric.mod.json with id, version (defaulting to "1") and a capitalised name, then
    /// copies each inner entry as raw bytes. id must be non-empty because id[0] is read.
    /// </summary>
    private static byte[] Jar(string id, string? version = null, params (string Entry, byte[] Data)[] inner)
    {
        using var buffer = new MemoryStream();
        // The archive must be disposed before ToArray so that the zip's closing records are in the
        // buffer.
        using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create))
        {
            // Each entry stream is closed before the next entry is created, because a ZipArchive
            // in Create mode writes one entry at a time.
            using (var writer = new StreamWriter(zip.CreateEntry("fabric.mod.json").Open()))
                writer.Write(JsonSerializer.Serialize(new { id, version = version ?? "1", name = char.ToUpper(id[0]) + id[1..] }));
            foreach (var (entry, data) in inner)
                using (var stream = zip.CreateEntry(entry).Open()) stream.Write(data);
        }
        return buffer.ToArray();
    }

    /// <summary>
    /// Always leaves the version to Jar's default, "1".
    /// </summary>
    private static void WriteJar(string path, string id, params (string Entry, byte[] Data)[] inner) =>
        File.WriteAllBytes(path, Jar(id, null, inner));
}
