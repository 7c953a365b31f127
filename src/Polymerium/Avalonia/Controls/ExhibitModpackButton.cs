using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A modpack among the marketplace's search results (its DataContext an ExhibitModel): a card with
/// thumbnail, title, summary, tags and facts, and an install button that runs the page's install
/// command on the modpack. Its compiled themes lay the card out as a list row
/// (ListExhibitModpackButtonTheme, the default) or a grid tile (GridExhibitModpackButtonTheme).
/// </summary>
public class ExhibitModpackButton : Button;
