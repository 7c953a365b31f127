using System.Collections.Generic;
using Avalonia.Data.Converters;

namespace Polymerium.Avalonia.Converters;

/// <summary>The program's own small value converters.</summary>
public static class InternalConverters
{
    private const double BytesPerGiB = 1024d * 1024 * 1024;

    /// <summary>A size in bytes as GiB (1024³ bytes).</summary>
    public static readonly IValueConverter UnsignedLongToGiBDoubleConverter =
        new FuncValueConverter<ulong, double>(bytes => bytes / BytesPerGiB);

    /// <summary>A ratio (0 to 1) as a percentage (0 to 100).</summary>
    public static readonly IValueConverter RatioToPercent = new FuncValueConverter<double, double>(ratio => ratio * 100);

    private static readonly Dictionary<string, string> LoaderNames = new()
    {
        ["fabric"] = "Fabric", ["forge"] = "Forge", ["neoforge"] = "NeoForge", ["quilt"] = "Quilt"
    };

    /// <summary>A loader id as its name (fabric → Fabric); an id it does not know is shown as it is.</summary>
    public static readonly IValueConverter LoaderToDisplayLabel =
        new FuncValueConverter<string?, string?>(id => id is not null && LoaderNames.TryGetValue(id, out var name) ? name : id);
}
