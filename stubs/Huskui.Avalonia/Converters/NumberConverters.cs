// Stand-in for Huskui's number converters: tell whether a bound number (usually a Count) is zero.
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Huskui.Avalonia.Converters;

public static class NumberConverters
{
    /// <summary>True when the value is a number equal to zero; a missing value counts as zero.</summary>
    public static readonly IValueConverter IsZero = new FuncValueConverter<object?, bool>(IsZeroNumber);

    /// <summary>True when the value is a number other than zero.</summary>
    public static readonly IValueConverter IsNonZero = new FuncValueConverter<object?, bool>(x => !IsZeroNumber(x));

    private static bool IsZeroNumber(object? value) =>
        value switch
        {
            null => true,
            int i => i == 0,
            long l => l == 0,
            double d => d == 0,
            float f => f == 0,
            decimal m => m == 0,
            IConvertible c => Convert.ToDouble(c, CultureInfo.InvariantCulture) == 0,
            _ => false
        };
}
