using Avalonia.Data.Converters;
using Humanizer;

namespace Polymerium.Avalonia.Converters;

/// <summary>Numbers for reading, through Humanizer.</summary>
public static class HumanizerConverters
{
    /// <summary>A count in metric form: 950, 1.2k, 3.4M.</summary>
    public static readonly IValueConverter Metric =
        new FuncValueConverter<int, string>(count => ((double)count).ToMetric(decimals: count < 1000 ? null : 1));

    /// <summary>A size in bytes for reading: "0 B", "512 B", "1.5 MB".</summary>
    public static readonly IValueConverter ByteSize =
        new FuncValueConverter<long, string>(bytes => bytes == 0 ? "0 B" : bytes.Bytes().Humanize());

    /// <summary>A moment relative to now: "2 hours ago", "yesterday".</summary>
    public static readonly IValueConverter DateTime =
        new FuncValueConverter<System.DateTime, string>(moment => moment.Humanize(utcDate: moment.Kind == System.DateTimeKind.Utc));
}
