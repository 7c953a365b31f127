// Stand-in for Huskui's corner-radius converters: keep one side's corners, combine two radii, or
// shrink a radius by a padding so nested rounded borders line up.
using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;

namespace Huskui.Avalonia.Converters;

public static class CornerRadiusConverters
{
    /// <summary>Keeps the top corners, squares the bottom ones.</summary>
    public static readonly IValueConverter Top =
        new FuncValueConverter<CornerRadius, CornerRadius>(x => new CornerRadius(x.TopLeft, x.TopRight, 0, 0));

    /// <summary>Keeps the bottom corners, squares the top ones.</summary>
    public static readonly IValueConverter Bottom =
        new FuncValueConverter<CornerRadius, CornerRadius>(x => new CornerRadius(0, 0, x.BottomRight, x.BottomLeft));

    /// <summary>Keeps the left corners, squares the right ones.</summary>
    public static readonly IValueConverter Left =
        new FuncValueConverter<CornerRadius, CornerRadius>(x => new CornerRadius(x.TopLeft, 0, 0, x.BottomLeft));

    /// <summary>Keeps the right corners, squares the left ones.</summary>
    public static readonly IValueConverter Right =
        new FuncValueConverter<CornerRadius, CornerRadius>(x => new CornerRadius(0, x.TopRight, x.BottomRight, 0));

    /// <summary>
    /// Two radii: the top corners come from the first, the bottom corners from the second.
    /// </summary>
    public static readonly IMultiValueConverter TopBottomCombinedMulti = new TopBottomCombinedConverter();

    /// <summary>
    /// An outer corner radius and the padding inside it give the radius of a border placed within
    /// that padding: each corner shrinks by the larger of its two adjacent paddings, never below 0.
    /// </summary>
    public static readonly IMultiValueConverter ToInnerRadiusMulti = new ToInnerRadiusConverter();

    private sealed class TopBottomCombinedConverter : IMultiValueConverter
    {
        public object? Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture) =>
            values is [CornerRadius top, CornerRadius bottom, ..]
                ? new CornerRadius(top.TopLeft, top.TopRight, bottom.BottomRight, bottom.BottomLeft)
                : AvaloniaProperty.UnsetValue;
    }

    private sealed class ToInnerRadiusConverter : IMultiValueConverter
    {
        public object? Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture)
        {
            if (values is not [CornerRadius outer, var second, ..])
                return AvaloniaProperty.UnsetValue;
            var padding = second switch
            {
                Thickness t => t,
                double d => new Thickness(d),
                _ => default
            };
            return new CornerRadius(Shrink(outer.TopLeft, padding.Left, padding.Top),
                                    Shrink(outer.TopRight, padding.Right, padding.Top),
                                    Shrink(outer.BottomRight, padding.Right, padding.Bottom),
                                    Shrink(outer.BottomLeft, padding.Left, padding.Bottom));
        }

        private static double Shrink(double radius, double a, double b) => Math.Max(0, radius - Math.Max(a, b));
    }
}
