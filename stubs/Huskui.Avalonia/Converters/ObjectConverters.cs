// Stand-in for Huskui's object converters: compare a bound value with the converter parameter.
using System;
using Avalonia.Data.Converters;

namespace Huskui.Avalonia.Converters;

public static class ObjectConverters
{
    /// <summary>
    /// True when the value equals the parameter; a string parameter also matches a value whose text
    /// is the same (so <c>ConverterParameter=Idle</c> matches the enum member Idle).
    /// </summary>
    public static readonly IValueConverter Match = new FuncValueConverter<object?, object?, bool>(Matches);

    /// <summary>The opposite of <see cref="Match" />.</summary>
    public static readonly IValueConverter NotMatch =
        new FuncValueConverter<object?, object?, bool>((value, parameter) => !Matches(value, parameter));

    /// <summary>True when the value is an instance of the <see cref="Type" /> given as parameter.</summary>
    public static readonly IValueConverter Is =
        new FuncValueConverter<object?, object?, bool>((value, parameter) =>
            parameter is Type type && type.IsInstanceOfType(value));

    /// <summary>True when the value is not null.</summary>
    public static readonly IValueConverter IsNotNull = new FuncValueConverter<object?, bool>(x => x is not null);

    private static bool Matches(object? value, object? parameter) =>
        Equals(value, parameter)
        || (parameter is string text && value is not null && string.Equals(value.ToString(), text, StringComparison.Ordinal));
}
