// Stand-in for Huskui's string converters: case changes for labels and tags.
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Huskui.Avalonia.Converters;

public static class StringConverters
{
    /// <summary>The value's text in upper case for the binding's culture; null stays null.</summary>
    public static readonly IValueConverter ToUpper = new ToUpperConverter();

    private sealed class ToUpperConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            value?.ToString()?.ToUpper(culture);

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
