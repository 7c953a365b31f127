/*
 * Turns recorded play sessions into per-instance statistics and shows them beside the instance's
 * live state. ActivityStatistics.Of selects one key's sessions, compared case-insensitively, and
 * derives counts, durations, rank and weekly sums. The page model reads records.json into it at
 * construction and again whenever a state message for its key reports Idle. Deploying and Running
 * each become a single entry in RunningActions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Humanizer;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.PageModels;

/// <summary>Play time and health of one instance, computed from the play sessions of records.json.</summary>
public record ActivityStatistics(
    int SessionCount,
    TimeSpan Total,
    int ActiveDays,
    int Rank,
    int RankedCount,
    TimeSpan Average,
    TimeSpan Longest,
    DateTimeOffset? FirstPlayed,
    DateTimeOffset? LastPlayed,
    double Share,
    TimeSpan ThisWeek,
    TimeSpan LastWeek,
    int CrashCount)
{
    /// <summary>Sessions that ended with exit code 0, of all; 0 without sessions.</summary>
    public double SuccessRate => SessionCount == 0 ? 0 : (double)(SessionCount - CrashCount) / SessionCount;

    /// <param name="now">Weeks start on Monday of the local calendar around this time.</param>
    public static ActivityStatistics Of(string key, IReadOnlyCollection<PlaySession> all, DateTimeOffset now)
    {
        var mine = all.Where(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)).ToList();
        // Per-key totals over all sessions, with keys compared case-insensitively; RankedCount
        // counts every key in the records, this one included.
        var totals = all.GroupBy(x => x.Key, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(g => g.Key, g => Sum(g), StringComparer.OrdinalIgnoreCase);
        var total = Sum(mine);
        var everything = Sum(all);
        // Days back to Monday: (DayOfWeek + 6) % 7 gives 6 for Sunday (0) and 2 for Wednesday (3);
        // thisWeek is that midnight at now's offset.
        var monday = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
        var thisWeek = new DateTimeOffset(monday, now.Offset);
        return new ActivityStatistics(
            mine.Count,
            total,
            mine.Select(x => x.StartedAt.ToLocalTime().Date).Distinct().Count(),
            mine.Count == 0 ? 0 : 1 + totals.Count(x => x.Value > total),
            totals.Count,
            mine.Count == 0 ? TimeSpan.Zero : total / mine.Count,
            mine.Count == 0 ? TimeSpan.Zero : mine.Max(x => x.EndedAt - x.StartedAt),
            mine.Count == 0 ? null : mine.Min(x => x.StartedAt),
            mine.Count == 0 ? null : mine.Max(x => x.StartedAt),
            everything > TimeSpan.Zero ? total / everything : 0,
            Sum(mine.Where(x => x.StartedAt >= thisWeek)),
            Sum(mine.Where(x => x.StartedAt >= thisWeek.AddDays(-7) && x.StartedAt < thisWeek)),
            mine.Count(x => x.ExitCode != 0));
    }

    /// <summary>
    /// Adds each session's EndedAt - StartedAt, starting from zero, so an empty sequence sums to
    /// zero.
    /// </summary>
    private static TimeSpan Sum(IEnumerable<PlaySession> sessions) =>
        sessions.Aggregate(TimeSpan.Zero, (sum, x) => sum + (x.EndedAt - x.StartedAt));
}

/// <summary>
/// An instance's activities: what it is doing now (deploying or running) and its play time and
/// health from the recorded sessions, computed again whenever a session ends.
/// </summary>
public partial class InstanceActivitiesPageModel : ObservableObject, IRecipient<InstanceStateChangedMessage>
{
    private readonly string _key;

    public InstanceActivitiesPageModel(string key, InstanceLauncher launcher)
    {
        _key = key;
        // Shows the launcher's current state at once, before any message arrives.
        Show(launcher.StateOf(key));
        Statistics = Read();
        // Registered with the weak-reference messenger, so it receives state messages for every
        // instance and filters them by key in Receive.
        WeakReferenceMessenger.Default.Register(this);
    }

    public ObservableCollection<InstanceActionModel> RunningActions { get; } = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(TotalHoursText), nameof(RankText), nameof(AverageSessionText), nameof(LongestSessionText),
        nameof(FirstPlayedText), nameof(LastPlayedText), nameof(ShareText), nameof(ThisWeekText), nameof(LastWeekText),
        nameof(SuccessRateText))]
    public partial ActivityStatistics Statistics { get; set; }

    private static string NoData => LanguageManager.Instance.InstanceDashboardPage_NoDataLabelText.Current();
    private bool HasData => Statistics.SessionCount > 0;

    /// <summary>
    /// Hours to one decimal place: 90 minutes gives 1.5, and no sessions give 0.0.
    /// </summary>
    public string TotalHoursText => Statistics.Total.TotalHours.ToString("0.0", CultureInfo.CurrentCulture);
    public string RankText => HasData ? $"#{Statistics.Rank} / {Statistics.RankedCount}" : NoData;
    public string AverageSessionText => HasData ? Statistics.Average.Humanize(2) : NoData;
    public string LongestSessionText => HasData ? Statistics.Longest.Humanize(2) : NoData;
    public string FirstPlayedText => Statistics.FirstPlayed?.ToLocalTime().ToString("g", CultureInfo.CurrentCulture) ?? NoData;
    public string LastPlayedText => Statistics.LastPlayed?.Humanize() ?? NoData;
    public string ShareText => HasData ? Statistics.Share.ToString("P0", CultureInfo.CurrentCulture) : NoData;
    public string ThisWeekText => Statistics.ThisWeek.TotalHours.ToString("0.0", CultureInfo.CurrentCulture);
    public string LastWeekText => Statistics.LastWeek.TotalHours.ToString("0.0", CultureInfo.CurrentCulture);
    public string SuccessRateText => HasData ? Statistics.SuccessRate.ToString("P0", CultureInfo.CurrentCulture) : NoData;

    public void Receive(InstanceStateChangedMessage message)
    {
        if (!string.Equals(message.Key, _key, StringComparison.OrdinalIgnoreCase)) return;
        // The work is posted to the UI thread because it changes RunningActions and Statistics,
        // which views bind to; statistics are reread only on Idle.
        Dispatcher.UIThread.Post(() =>
        {
            Show(message.State);
            if (message.State == InstanceState.Idle) Statistics = Read();
        });
    }

    private void Show(InstanceState state)
    {
        // Cleared first, so at most one entry is shown; Idle or any other state leaves it empty.
        RunningActions.Clear();
        var title = state switch
        {
            InstanceState.Deploying => LanguageManager.Instance.InstanceDashboardPage_DeployingLabelText.Current(),
            InstanceState.Running => LanguageManager.Instance.InstanceDashboardPage_RunningLabelText.Current(),
            _ => null
        };
        if (title != null) RunningActions.Add(new InstanceActionModel(title, DateTimeOffset.Now));
    }

    private ActivityStatistics Read()
    {
        List<PlaySession> sessions = [];
        try
        {
            // A missing file or JSON that fails to parse yields no sessions, and a file holding
            // null yields an empty list.
            if (File.Exists(InstanceLauncher.RecordsPath))
                sessions = JsonSerializer.Deserialize<List<PlaySession>>(File.ReadAllText(InstanceLauncher.RecordsPath)) ?? [];
        }
        catch (JsonException)
        {
            // Unreadable records count as none.
        }
        return ActivityStatistics.Of(_key, sessions, DateTimeOffset.Now);
    }
}
