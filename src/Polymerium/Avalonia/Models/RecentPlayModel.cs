using System;
using Humanizer;

namespace Polymerium.Avalonia.Models;

/// <summary>The instance played last, with its sessions from records.json, as LandingPage shows it.</summary>
/// <param name="PlayTime">The time of all its sessions together.</param>
public record RecentPlayModel(InstanceBasicModel Basic, int PackageCount, TimeSpan PlayTime, int Sessions, DateTimeOffset LastPlayedAt)
{
    public string PlayTimeText => PlayTime.Humanize(2, minUnit: TimeUnit.Second);
    public string LastPlayedText => LastPlayedAt.Humanize();
}
