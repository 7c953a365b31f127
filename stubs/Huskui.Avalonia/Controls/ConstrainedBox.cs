// Stand-in for Huskui's ConstrainedBox: keeps its content at an aspect ratio (width to height),
// given as "width:height" (such as "117:50") or as one number (such as "0.8"), taking the largest
// box of that shape that fits the space it gets.
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class ConstrainedBox : ContentControl
{
    public static readonly StyledProperty<string?> AspectRatioProperty =
        AvaloniaProperty.Register<ConstrainedBox, string?>(nameof(AspectRatio));

    static ConstrainedBox() => AffectsMeasure<ConstrainedBox>(AspectRatioProperty);

    public string? AspectRatio
    {
        get => GetValue(AspectRatioProperty);
        set => SetValue(AspectRatioProperty, value);
    }

    /// <summary>Width divided by height, or NaN when AspectRatio does not read as a ratio.</summary>
    private double Ratio
    {
        get
        {
            var text = AspectRatio?.Trim();
            if (string.IsNullOrEmpty(text)) return double.NaN;
            var parts = text.Split(':');
            if (parts.Length == 2 &&
                double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var width) &&
                double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var height) &&
                width > 0 && height > 0)
                return width / height;
            return parts.Length == 1 &&
                   double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var ratio) && ratio > 0
                ? ratio
                : double.NaN;
        }
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        var ratio = Ratio;
        if (double.IsNaN(ratio)) return base.MeasureOverride(availableSize);
        if (double.IsInfinity(availableSize.Width) && double.IsInfinity(availableSize.Height))
        {
            // Nothing bounds the box: let the content's own size decide the larger side.
            var natural = base.MeasureOverride(availableSize);
            availableSize = natural.Width >= natural.Height * ratio
                ? new Size(natural.Width, double.PositiveInfinity)
                : new Size(double.PositiveInfinity, natural.Height);
        }
        var size = Fit(availableSize, ratio);
        base.MeasureOverride(size);
        return size;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var ratio = Ratio;
        if (double.IsNaN(ratio)) return base.ArrangeOverride(finalSize);
        var size = Fit(finalSize, ratio);
        base.ArrangeOverride(size);
        return size;
    }

    private static Size Fit(Size space, double ratio)
    {
        var width = space.Width;
        var height = width / ratio;
        if (double.IsInfinity(width) || height > space.Height)
        {
            height = space.Height;
            width = height * ratio;
        }
        return new Size(width, height);
    }

    protected override Type StyleKeyOverride => typeof(ConstrainedBox);
}
