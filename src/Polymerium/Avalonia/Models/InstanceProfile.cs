using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// An instance as kept in instances/&lt;key&gt;/profile.json: what it plays, what it holds and how it launches.
/// </summary>
public class InstanceProfile
{
    public string Name { get; set; } = string.Empty;

    /// <summary>The game version.</summary>
    public string Version { get; set; } = string.Empty;

    /// <summary>The loader's id (as the repositories name it), or null for the unmodified game.</summary>
    public string? Loader { get; set; }

    /// <summary>The repository modpack the instance was made from, if any.</summary>
    public InstanceSource? Source { get; set; }

    public List<InstancePackage> Packages { get; set; } = [];
    public InstanceOverrides Overrides { get; set; } = new();

    /// <summary>How deploy places packages: the first rule whose selectors take a package decides for it.</summary>
    public ObservableCollection<ProfileRule> Rules { get; set; } = [];

    public List<string> Tags { get; set; } = [];
    public bool IsPinned { get; set; }

    /// <summary>The type names of the widgets pinned to the instance's home page.</summary>
    public List<string> PinnedWidgets { get; set; } = [];

    /// <summary>The thumbnail's file name in the instance folder.</summary>
    public string? Thumbnail { get; set; }

    public DateTimeOffset CreatedAt { get; set; }
    public DateTimeOffset? LastPlayedAt { get; set; }
}

/// <summary>A version of a repository project.</summary>
public record InstanceSource(string Label, string ProjectId, string VersionId);

public class InstancePackage
{
    public string Label { get; set; } = string.Empty;
    public string ProjectId { get; set; } = string.Empty;

    /// <summary>The version to deploy; null picks the newest that fits the game version and loader.</summary>
    public string? VersionId { get; set; }

    public bool IsEnabled { get; set; } = true;

    /// <summary>The modpack the package came with (its name), or null when the user added it.</summary>
    public string? Source { get; set; }

    public List<string> Tags { get; set; } = [];
    public string? Collection { get; set; }
}

/// <summary>
/// What deploy does with the packages any of the selectors take: skips them, or places them in the
/// destination (a folder in the game folder) in place of their kind's folder, normalized to their plain
/// name (the project's id and the file's extension) in place of the file's name.
/// </summary>
public class ProfileRule
{
    public List<ProfileRuleSelector> Selectors { get; set; } = [];
    public string? Destination { get; set; }
    public bool Skipping { get; set; }
    public bool Normalizing { get; set; }
}

public enum SelectorType { Pref, Kind }

/// <summary>Takes a picked package (Pref: its repository label and project) or the packages of a kind.</summary>
public class ProfileRuleSelector
{
    public SelectorType Type { get; set; }
    public string? Label { get; set; }
    public string? ProjectId { get; set; }
    public ResourceKind? Kind { get; set; }

    public bool Matches(InstancePackage package, ResourceKind kind) =>
        Type == SelectorType.Pref ? Label == package.Label && ProjectId == package.ProjectId : Kind == kind;
}

/// <summary>Launch settings of this instance in place of the global ones; null keeps the global one.</summary>
public class InstanceOverrides
{
    public string? JavaHome { get; set; }

    /// <summary>In MiB.</summary>
    public int? JavaMaxMemory { get; set; }

    public string? JavaAdditionalArguments { get; set; }
    public string? CommandWrapper { get; set; }
    public int? WindowWidth { get; set; }
    public int? WindowHeight { get; set; }

    /// <summary>The server to join on launch.</summary>
    public string? QuickConnect { get; set; }
}

/// <summary>One play session, as kept in records.json.</summary>
public record PlaySession(string Key, string UserName, DateTimeOffset StartedAt, DateTimeOffset EndedAt, int ExitCode);
