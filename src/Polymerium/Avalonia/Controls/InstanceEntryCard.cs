using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// An instance as an entry card (its DataContext the instance's card model: Basic with Thumbnail,
/// Source, Name, Loader and Version; Tags; LastPlayedText; IsPinned): thumbnail, source, name,
/// loader and version, tags, last played and a pinned mark.
/// </summary>
public class InstanceEntryCard : Button;
