using Avalonia.Media.Imaging;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A world of the instance (a folder under saves/) as its level.dat tells it, which the Files page
/// shows when the world is picked.
/// </summary>
/// <param name="Title">The world's name in the game, which may differ from its folder's.</param>
/// <param name="LastPlayed">When it was last played, relative to now.</param>
/// <param name="GameTime">The ticks the world has run.</param>
/// <param name="Day">The in-game day, counted from 0.</param>
/// <param name="DayTime">The ticks into that day (0 to 23999).</param>
public record AssetWorldModel(
    string FullPath,
    string Folder,
    Bitmap? Thumbnail,
    string Title,
    string? Version,
    WorldGameMode GameMode,
    WorldDifficulty Difficulty,
    bool IsHardcore,
    string LastPlayed,
    long GameTime,
    long Day,
    long DayTime,
    bool AllowCommands);

/// <summary>level.dat's GameType.</summary>
public enum WorldGameMode { Survival, Creative, Adventure, Spectator }

/// <summary>level.dat's Difficulty.</summary>
public enum WorldDifficulty { Peaceful, Easy, Normal, Hard }
