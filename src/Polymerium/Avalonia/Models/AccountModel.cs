using System;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Polymerium.Avalonia.Assets;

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

    /// <summary>The text key of the account's type: every account here is an offline one.</summary>
    [JsonIgnore]
    public string TypeName => LanguageManager.Keys.Account_Offline;

    /// <summary>An offline account has no skin of its own: the default face.</summary>
    [JsonIgnore]
    public Uri FaceUrl => AssetUriIndex.SteveFaceImage;

    [ObservableProperty]
    public partial bool IsDefault { get; set; }
}
