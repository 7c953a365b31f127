using System;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// An offline account: a player name and the UUID computed from it.
/// </summary>
public partial class AccountModel : ObservableObject
{
    public required string Uuid { get; init; }
    public required string UserName { get; init; }
    public DateTimeOffset EnrolledAt { get; init; }
    public DateTimeOffset? LastUsedAt { get; set; }

    [ObservableProperty]
    public partial bool IsDefault { get; set; }
}
