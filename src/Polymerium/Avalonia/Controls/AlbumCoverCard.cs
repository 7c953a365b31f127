using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A cover-style card (its DataContext the item shown): an image over a gradient of the item's two
/// colours, its name, its type and a mark; the outline lights while the pointer is over it.
/// </summary>
public class AlbumCoverCard : Button;
