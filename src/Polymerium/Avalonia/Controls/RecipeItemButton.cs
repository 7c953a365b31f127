using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// One item of a recipe (its DataContext the item): thumbnail, kind, project name and author, and
/// the item's tags and note or hints that it has none. Its compiled theme
/// (RecipeItemButtonTheme) is a button whose content is that card.
/// </summary>
public class RecipeItemButton : Button;
