namespace Polymerium.Avalonia.Models;

/// <summary>What is happening to a project in the instance it is shown for.</summary>
public enum ExhibitState
{
    /// <summary>Chosen to be added.</summary>
    Adding,

    /// <summary>In the instance, and may be changed.</summary>
    Editable,

    /// <summary>In the instance, held by its modpack.</summary>
    Locked,

    /// <summary>Chosen to be removed.</summary>
    Removing,

    /// <summary>Chosen to change version.</summary>
    Modifying
}
