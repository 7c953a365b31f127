using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Polymerium.Avalonia.Models;

/// <summary>The folder layouts of other launchers that instances can be migrated from.</summary>
public enum MigrateLauncherKind
{
    /// <summary>instances/&lt;folder&gt;/instance.cfg (name=…) and mmc-pack.json (components), game folder .minecraft/ or minecraft/.</summary>
    MultiMC,

    /// <summary>.minecraft/versions/&lt;name&gt;/&lt;name&gt;.json, the version folder being the game folder.</summary>
    HMCL
}

/// <summary>Why a found instance cannot be migrated.</summary>
public enum MigrateCandidateIssue
{
    /// <summary>Its game version could not be read.</summary>
    Unknown
}

/// <param name="Description">The layout looked for, as a path pattern.</param>
public record MigrateLauncherKindModel(MigrateLauncherKind Kind, string Description);

/// <summary>An instance found in the other launcher's folder.</summary>
/// <param name="GameFolder">The folder whose files become the new instance's build folder.</param>
/// <param name="Loader">The loader's id as the repositories name it, or null for the unmodified game.</param>
public record MigrateCandidate(string Name, string Version, string? Loader, string GameFolder, MigrateCandidateIssue? Issue);

public partial class MigrateInstanceModel(MigrateCandidate candidate) : ObservableObject
{
    public MigrateCandidate Candidate { get; } = candidate;

    [ObservableProperty]
    public partial bool IsSelected { get; set; }
}

public record MigrateScanResult(IReadOnlyList<MigrateInstanceModel> Instances);
