namespace Polymerium.Avalonia.Models;

/// <summary>How the instance differs now from a snapshot of it: files and packages added and removed since.</summary>
public record SnapshotDiffModel(int FilesAdded, int FilesRemoved, int PackagesAdded, int PackagesRemoved);
