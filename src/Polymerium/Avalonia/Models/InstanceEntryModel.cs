using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Humanizer;

namespace Polymerium.Avalonia.Models;

/// <summary>An instance as InstanceEntryButton's template shows it.</summary>
public partial class InstanceEntryModel(InstanceEntryBasicModel basic) : ObservableObject
{
    public InstanceEntryBasicModel Basic => basic;

    [ObservableProperty]
    public partial bool IsPinned { get; set; }

    [ObservableProperty]
    public partial bool IsPreparing { get; set; }

    /// <summary>The progress of the instance's current work as a ratio (0.25 is a quarter).</summary>
    [ObservableProperty]
    public partial double Progress { get; set; }

    /// <summary>When the instance was last played; null if never.</summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(LastPlayedText))]
    public partial DateTimeOffset? LastPlayed { get; set; }

    public string? LastPlayedText => LastPlayed?.Humanize();
}
