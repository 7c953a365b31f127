using System.Collections.Generic;

namespace Polymerium.Avalonia.Models;

/// <summary>A part of a snapshot's files (<paramref name="Key" /> is its text key) with its categories.</summary>
public record FilePartitionModel(string Key, int FileCount, long TotalSize, IReadOnlyList<FileCategoryEntryModel> Categories);
