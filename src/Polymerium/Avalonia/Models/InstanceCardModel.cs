/*
 * Holds the bindable state of one instance card; LastPlayedAt is the only plain property without
 * change notices.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.Models;

/// <summary>An instance's card on InstancesPage.</summary>
public partial class InstanceCardModel(InstanceBasicModel basic) : ObservableObject
{
    [ObservableProperty]
    public partial InstanceBasicModel Basic { get; set; } = basic;

    [ObservableProperty]
    public partial bool IsPinned { get; set; }

    [ObservableProperty]
    public partial IReadOnlyList<string> Tags { get; set; } = [];

    public DateTimeOffset? LastPlayedAt { get; set; }

    /// <summary>
    /// Setting State also notifies IsRunning and IsDeploying, which are derived from it and true
    /// for at most one state.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsRunning), nameof(IsDeploying))]
    public partial InstanceState State { get; set; }

    public bool IsRunning => State == InstanceState.Running;
    public bool IsDeploying => State == InstanceState.Deploying;
}
