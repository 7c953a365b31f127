namespace Polymerium.Avalonia.Models;

/// <summary>One statistic of a player: its category (custom, mined, used…), its name and its count.</summary>
public record AssetWorldPlayerStatEntryModel(string Category, string Name, long Value);
