namespace Polymerium.Avalonia.Models;

/// <summary>How a file of the instance's game folder (build/) stands against its imported copy (import/).</summary>
public enum WorkspaceChangeKind
{
    /// <summary>Both copies hold the same bytes.</summary>
    Same,

    /// <summary>The imported copy differs and is newer than the game folder's file.</summary>
    Outdated,

    /// <summary>The game folder's file differs and is newer, or has no imported copy.</summary>
    Updated,

    /// <summary>The imported copy has no file in the game folder.</summary>
    Deleted
}
