using Avalonia.Media;

namespace Polymerium.Avalonia.Models;

/// <summary>What InstanceEntryButton shows of an instance at a glance.</summary>
/// <param name="Loader">The loader's id, or the key of the unmodified game's name.</param>
/// <param name="VersionTag">The short tag before the # above the title.</param>
/// <param name="ModLoaderTag">The short tag after the # above the title.</param>
/// <param name="Cover">The cover image faded in at the card's right, or null.</param>
public record InstanceEntryBasicModel(string Title, string Version, string? Loader, string? VersionTag, string? ModLoaderTag, IImage? Cover);
