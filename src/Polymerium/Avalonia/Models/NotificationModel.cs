/*
 * Keeps one notification's fixed content, stamped with its creation time; IsRead is the only value
 * that can change and notify views afterwards.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using Huskui.Avalonia.Models;
using Humanizer;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A message kept in the notification sidebar.
/// </summary>
public partial class NotificationModel(string subject, string description, GrowlLevel level) : ObservableObject
{
    public string Subject { get; } = subject;
    public string Description { get; } = description;
    public GrowlLevel Level { get; } = level;
    public DateTimeOffset CreatedAt { get; } = DateTimeOffset.Now;
    /// <summary>
    /// Humanized relative to the current time on each read, so the text ages while CreatedAt stays
    /// fixed; nothing raises a change notice for it.
    /// </summary>
    public string Age => CreatedAt.Humanize();
    public IReadOnlyList<GrowlAction> Tags { get; init; } = [];
    public IReadOnlyList<ImageModel> Images { get; init; } = [];

    /// <summary>Set while the notification follows a task that is still running.</summary>
    public bool IsReadOnly { get; init; }
    public bool IsPushStarted { get; init; }
    public double PushProgress { get; init; }
    public bool IsCancelled { get; init; }

    [ObservableProperty]
    public partial bool IsRead { get; set; }

    /// <summary>
    /// Wraps any image source object for display.
    /// </summary>
    public record ImageModel(object Source);
}
