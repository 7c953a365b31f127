using Avalonia.Media;

namespace Polymerium.Avalonia.Models;

/// <summary>A font installed on the system, chosen by its family.</summary>
/// <param name="IsAvailable">Whether the system still has the family.</param>
public record SystemFontModel(FontFamily FontFamily, bool IsAvailable) : FontModelBase
{
    public string Name => FontFamily.Name;
}
