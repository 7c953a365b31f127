using System.Globalization;
using Polymerium.Avalonia.Converters;

namespace Polymerium.Avalonia.Models;

/// <summary>What screens show of an instance at a glance.</summary>
/// <param name="Thumbnail">The thumbnail's full path, or null.</param>
public record InstanceBasicModel(string Key, string Name, string Version, string? Loader, InstanceSource? Source, string? Thumbnail)
{
    /// <summary>The loader for display: its name (fabric → Fabric), or the key of the unmodified game's name.</summary>
    public string LoaderLabel =>
        InternalConverters.LoaderToDisplayLabel.Convert(Loader, typeof(string), null, CultureInfo.CurrentCulture) as string
        ?? LanguageManager.Keys.Enum_Vanilla;
}
