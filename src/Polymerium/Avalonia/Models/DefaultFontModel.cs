namespace Polymerium.Avalonia.Models;

/// <summary>The theme's own font: no font chosen.</summary>
public record DefaultFontModel : FontModelBase;
