using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// The home page: instance and account counts, the update notice when the release feed has a newer
/// release than this program, the instance played last, play statistics from records.json and the
/// news feed.
/// </summary>
public partial class LandingPageModel : ObservableObject
{
    private readonly InstanceStore _store;
    private readonly AccountStore _accounts;
    private readonly InstanceActions _actions;
    private readonly RepositoryClient _client;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;

    public LandingPageModel(InstanceStore store, AccountStore accounts, InstanceActions actions, RepositoryClient client,
        OverlayService overlay, NotificationService notification)
    {
        (_store, _accounts, _actions, _client, _overlay, _notification) = (store, accounts, actions, client, overlay, notification);
        MinecraftNewsLazyList = PullNews();
        Refresh();
        UpdateCheck = CheckUpdateAsync();
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    [ObservableProperty]
    public partial int InstanceCount { get; set; }

    [ObservableProperty]
    public partial int AccountCount { get; set; }

    /// <summary>The release to update to, or null while this program is the newest (or the feed cannot be read).</summary>
    [ObservableProperty]
    public partial ProgramReleaseModel? UpdateInfo { get; set; }

    /// <summary>The look at the release feed started with the page; done when UpdateInfo is settled.</summary>
    public Task UpdateCheck { get; }

    [ObservableProperty]
    public partial RecentPlayModel? RecentPlay { get; set; }

    /// <summary>All play sessions together, in hours.</summary>
    [ObservableProperty]
    public partial double PlayTime { get; set; }

    [ObservableProperty]
    public partial int PlayCount { get; set; }

    /// <summary>The days on which a session started.</summary>
    [ObservableProperty]
    public partial int ActiveDays { get; set; }

    /// <summary>The news items, fetched when the page first shows them.</summary>
    [ObservableProperty]
    public partial LazyObject MinecraftNewsLazyList { get; set; }

    /// <summary>Whether the feed's release is newer than this program's version ("1.2.0" over "1.1.3", "1.0.0" over "1.0.0-beta").</summary>
    public static bool IsNewer(string latest, string current)
    {
        static (Version? Core, bool Prerelease) Parse(string text)
        {
            var end = text.IndexOfAny(['-', '+']);
            var core = end < 0 ? text : text[..end];
            return (Version.TryParse(core, out var parsed) ? parsed : null, end >= 0 && text[end] == '-');
        }

        var (l, c) = (Parse(latest.Trim().TrimStart('v')), Parse(current.Trim().TrimStart('v')));
        if (l.Core is null || c.Core is null) return false;
        var order = l.Core.CompareTo(c.Core);
        return order > 0 || (order == 0 && c.Prerelease && !l.Prerelease);
    }

    /// <summary>Reads the counts, the statistics and the instance played last again.</summary>
    private void Refresh()
    {
        InstanceCount = _store.Keys.Count;
        AccountCount = _accounts.Accounts.Count;
        var sessions = ReadSessions();
        PlayTime = sessions.Sum(x => (x.EndedAt - x.StartedAt).TotalHours);
        PlayCount = sessions.Count;
        ActiveDays = sessions.Select(x => x.StartedAt.ToLocalTime().Date).Distinct().Count();
        RecentPlay = sessions.Where(x => _store.Contains(x.Key))
            .GroupBy(x => x.Key, StringComparer.OrdinalIgnoreCase)
            .MaxBy(x => x.Max(s => s.StartedAt)) is { } last
            ? new RecentPlayModel(_store.BasicOf(last.Key), _store[last.Key].Packages.Count,
                TimeSpan.FromTicks(last.Sum(s => (s.EndedAt - s.StartedAt).Ticks)), last.Count(), last.Max(s => s.StartedAt))
            : null;
    }

    /// <summary>The sessions of records.json; none while it is missing or cannot be read.</summary>
    private static List<PlaySession> ReadSessions()
    {
        try
        {
            return File.Exists(InstanceLauncher.RecordsPath)
                ? JsonSerializer.Deserialize<List<PlaySession>>(File.ReadAllText(InstanceLauncher.RecordsPath)) ?? []
                : [];
        }
        catch (Exception e) when (e is JsonException or IOException)
        {
            return [];
        }
    }

    private async Task CheckUpdateAsync()
    {
        try
        {
            var latest = await _client.GetLatestReleaseAsync();
            UpdateInfo = IsNewer(latest.Version, Program.Version) ? latest : null;
        }
        catch (RepositoryException)
        {
            // No notice while the release feed cannot be reached.
        }
    }

    private LazyObject PullNews() => new(async () => await _client.GetNewsAsync());

    /// <summary>A fresh pull of the news after a failed one.</summary>
    [RelayCommand]
    private void RetryNewsPull() => MinecraftNewsLazyList = PullNews();

    /// <summary>
    /// Shows the release's notes and asks to update; a confirmed update downloads the release's
    /// package and hands it to the installer, and a failed download is reported with its reason.
    /// </summary>
    [RelayCommand]
    private async Task Update(ProgramReleaseModel release)
    {
        var dialog = new Dialog
        {
            Title = Texts.AppUpdateModal_Title.Current(),
            Message = $"v{release.Version} · {release.Date}\n\n" +
                      (string.IsNullOrWhiteSpace(release.Notes) ? Texts.AppUpdateModal_NoReleaseNotesLabelText.Current() : release.Notes),
            IsPrimaryButtonVisible = true,
            PrimaryText = Texts.AppUpdateModal_ConfirmButtonText.Current()
        };
        if (!await _overlay.PopDialog(dialog)) return;
        try
        {
            UpdateInstaller.Start(await _client.DownloadReleaseAsync(release));
        }
        catch (Exception e) when (e is RepositoryException or Win32Exception)
        {
            _notification.PopMessage(Texts.AppUpdateModal_DownloadUpdateDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
    }

    /// <summary>Plays the instance through InstanceActions; the statistics follow once the game has exited.</summary>
    [RelayCommand]
    private async Task Play(string key)
    {
        await _actions.PlayAsync(key);
        Refresh();
    }
}
