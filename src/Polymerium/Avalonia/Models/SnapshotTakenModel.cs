using System.Collections.Generic;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// What a snapshot of an instance holds, as scanned from its build/ folder: the files (relative paths
/// and sizes), their count and size in all and by partition, and the instance's game version, loader
/// (for display), package count and packages.
/// </summary>
public record SnapshotTakenModel(
    int FileCount,
    long TotalSize,
    IReadOnlyList<FilePartitionModel> Partitions,
    string GameVersion,
    string Loader,
    int PackageCount,
    IReadOnlyList<SnapshotFileModel> Files,
    IReadOnlyList<InstancePackage> Packages);

/// <summary>A file of a snapshot: its path relative to build/ (with '/') and its size in bytes.</summary>
public record SnapshotFileModel(string Path, long Size);
