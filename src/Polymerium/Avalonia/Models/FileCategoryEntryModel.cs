namespace Polymerium.Avalonia.Models;

/// <summary>The files of one kind (<paramref name="Key" /> is its text key) in a partition of a snapshot.</summary>
public record FileCategoryEntryModel(string Key, int FileCount, long TotalSize);
