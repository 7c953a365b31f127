using Avalonia.Media;

namespace Polymerium.Avalonia.Models;

/// <summary>A font read from a font file.</summary>
/// <param name="Path">The font file's full path.</param>
/// <param name="IsAvailable">Whether the file can still be read.</param>
public record FileFontModel(FontFamily FontFamily, string Path, bool IsAvailable) : FontModelBase
{
    public string Name => FontFamily.Name;
}
