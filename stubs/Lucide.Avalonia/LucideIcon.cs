// Stand-in for Lucide's icon control: a square stroked line icon of the chosen kind in the inherited text colour.
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Media;

namespace Lucide.Avalonia;

public class LucideIcon : Control
{
    public static readonly StyledProperty<LucideIconKind> KindProperty =
        AvaloniaProperty.Register<LucideIcon, LucideIconKind>(nameof(Kind));

    /// <summary>The icon's width and height; an explicit Width or Height takes its place.</summary>
    public static readonly StyledProperty<double> SizeProperty =
        AvaloniaProperty.Register<LucideIcon, double>(nameof(Size), 24d);

    // Each icon is drawn on a 24 by 24 grid with a 2-unit round stroke; the shapes are this file's own.
    private const double Grid = 24d;

    private static readonly Dictionary<LucideIconKind, Geometry> Shapes = new()
    {
        [LucideIconKind.Plus] = Geometry.Parse("M12,5 L12,19 M5,12 L19,12"),
        [LucideIconKind.Search] = Geometry.Parse("M18,11 A7,7 0 1 1 4,11 A7,7 0 1 1 18,11 Z M16,16 L21,21"),
        [LucideIconKind.LoaderCircle] = Geometry.Parse("M21,12 A9,9 0 1 1 12,3"),
        [LucideIconKind.Tag] = Geometry.Parse("M3,3 L11,3 L21,13 L13,21 L3,11 Z M8.5,7 A1.5,1.5 0 1 1 5.5,7 A1.5,1.5 0 1 1 8.5,7 Z")
    };

    static LucideIcon()
    {
        AffectsRender<LucideIcon>(KindProperty, TextElement.ForegroundProperty);
        AffectsMeasure<LucideIcon>(SizeProperty);
    }

    public LucideIconKind Kind
    {
        get => GetValue(KindProperty);
        set => SetValue(KindProperty, value);
    }

    public double Size
    {
        get => GetValue(SizeProperty);
        set => SetValue(SizeProperty, value);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        var side = !double.IsNaN(Width) ? Width : !double.IsNaN(Height) ? Height : Size;
        return new Size(side, side);
    }

    public override void Render(DrawingContext context)
    {
        var side = System.Math.Min(Bounds.Width, Bounds.Height);
        if (side <= 0 || !Shapes.TryGetValue(Kind, out var shape))
            return;

        var scale = side / Grid;
        var pen = new Pen(GetValue(TextElement.ForegroundProperty) ?? Brushes.Black, 2d,
                          lineCap: PenLineCap.Round, lineJoin: PenLineJoin.Round);
        var transform = Matrix.CreateScale(scale, scale)
                      * Matrix.CreateTranslation((Bounds.Width - side) / 2, (Bounds.Height - side) / 2);
        using (context.PushTransform(transform))
            context.DrawGeometry(null, pen, shape);
    }
}
