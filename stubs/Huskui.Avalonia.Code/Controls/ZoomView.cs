// Stand-in for Huskui's ZoomView: shows its content at its own size, zoomed by the mouse wheel around the pointer and panned by dragging the empty area.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Media;

namespace Huskui.Avalonia.Code.Controls;

public class ZoomView : Decorator
{
    public static readonly StyledProperty<IBrush?> BackgroundProperty =
        Border.BackgroundProperty.AddOwner<ZoomView>();

    public static readonly StyledProperty<CornerRadius> CornerRadiusProperty =
        Border.CornerRadiusProperty.AddOwner<ZoomView>();

    public static readonly StyledProperty<double> MinZoomProperty =
        AvaloniaProperty.Register<ZoomView, double>(nameof(MinZoom), 0.1);

    public static readonly StyledProperty<double> MaxZoomProperty =
        AvaloniaProperty.Register<ZoomView, double>(nameof(MaxZoom), 10d);

    public static readonly StyledProperty<double> ZoomSpeedProperty =
        AvaloniaProperty.Register<ZoomView, double>(nameof(ZoomSpeed), 1.2);

    private double _zoom = 1d;
    private Vector _offset;
    private Size _fittedContent;
    private bool _moved;
    private Point? _panFrom;

    static ZoomView()
    {
        AffectsRender<ZoomView>(BackgroundProperty, CornerRadiusProperty);
        AffectsArrange<ZoomView>(CornerRadiusProperty, MinZoomProperty, MaxZoomProperty);
    }

    public ZoomView() => ClipToBounds = true;

    public IBrush? Background
    {
        get => GetValue(BackgroundProperty);
        set => SetValue(BackgroundProperty, value);
    }

    public CornerRadius CornerRadius
    {
        get => GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }

    public double MinZoom
    {
        get => GetValue(MinZoomProperty);
        set => SetValue(MinZoomProperty, value);
    }

    public double MaxZoom
    {
        get => GetValue(MaxZoomProperty);
        set => SetValue(MaxZoomProperty, value);
    }

    /// <summary>The factor one wheel notch zooms by.</summary>
    public double ZoomSpeed
    {
        get => GetValue(ZoomSpeedProperty);
        set => SetValue(ZoomSpeedProperty, value);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        // The content always gets its whole size; the view takes what it is given.
        Child?.Measure(Size.Infinity);
        var content = Child?.DesiredSize ?? default;
        return new Size(double.IsInfinity(availableSize.Width) ? content.Width : availableSize.Width,
                        double.IsInfinity(availableSize.Height) ? content.Height : availableSize.Height);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        Clip = RoundedRectangle(new Rect(finalSize), CornerRadius);
        if (Child is not { } child)
            return finalSize;

        var content = child.DesiredSize;
        // Until the user moves the view, new content is fitted (never enlarged) and centred.
        if (!_moved && content != _fittedContent && content.Width > 0 && content.Height > 0)
        {
            _fittedContent = content;
            _zoom = Math.Min(1d, Math.Min(finalSize.Width / content.Width, finalSize.Height / content.Height));
            _offset = new Vector((finalSize.Width - content.Width * Clamp(_zoom)) / 2,
                                 (finalSize.Height - content.Height * Clamp(_zoom)) / 2);
        }

        _zoom = Clamp(_zoom);
        child.Arrange(new Rect(content));
        child.RenderTransformOrigin = RelativePoint.TopLeft;
        child.RenderTransform = new MatrixTransform(Matrix.CreateScale(_zoom, _zoom)
                                                  * Matrix.CreateTranslation(_offset));
        return finalSize;
    }

    public override void Render(DrawingContext context)
    {
        // A transparent fill still lets the empty area take the pointer for panning.
        context.DrawRectangle(Background ?? Brushes.Transparent, null, new RoundedRect(new Rect(Bounds.Size), CornerRadius));
    }

    protected override void OnPointerWheelChanged(PointerWheelEventArgs e)
    {
        base.OnPointerWheelChanged(e);
        if (e.Delta.Y == 0)
            return;

        var zoom = Clamp(_zoom * Math.Pow(ZoomSpeed, e.Delta.Y));
        var at = e.GetPosition(this);
        // The content point under the pointer stays under it.
        _offset = (Vector)at - ((Vector)at - _offset) * (zoom / _zoom);
        _zoom = zoom;
        _moved = true;
        InvalidateArrange();
        e.Handled = true;
    }

    protected override void OnPointerPressed(PointerPressedEventArgs e)
    {
        base.OnPointerPressed(e);
        _panFrom = e.GetPosition(this);
        e.Pointer.Capture(this);
        e.Handled = true;
    }

    protected override void OnPointerMoved(PointerEventArgs e)
    {
        base.OnPointerMoved(e);
        if (_panFrom is not { } from)
            return;

        var at = e.GetPosition(this);
        _offset += at - from;
        _panFrom = at;
        _moved = true;
        InvalidateArrange();
    }

    protected override void OnPointerReleased(PointerReleasedEventArgs e)
    {
        base.OnPointerReleased(e);
        if (_panFrom is null)
            return;

        _panFrom = null;
        e.Pointer.Capture(null);
    }

    protected override void OnPointerCaptureLost(PointerCaptureLostEventArgs e)
    {
        base.OnPointerCaptureLost(e);
        _panFrom = null;
    }

    private double Clamp(double zoom) => Math.Clamp(zoom, Math.Min(MinZoom, MaxZoom), MaxZoom);

    private static Geometry RoundedRectangle(Rect rect, CornerRadius radius)
    {
        var geometry = new StreamGeometry();
        using var context = geometry.Open();
        context.BeginFigure(new Point(rect.Left + radius.TopLeft, rect.Top), true);
        context.LineTo(new Point(rect.Right - radius.TopRight, rect.Top));
        context.ArcTo(new Point(rect.Right, rect.Top + radius.TopRight), new Size(radius.TopRight, radius.TopRight), 0, false, SweepDirection.Clockwise);
        context.LineTo(new Point(rect.Right, rect.Bottom - radius.BottomRight));
        context.ArcTo(new Point(rect.Right - radius.BottomRight, rect.Bottom), new Size(radius.BottomRight, radius.BottomRight), 0, false, SweepDirection.Clockwise);
        context.LineTo(new Point(rect.Left + radius.BottomLeft, rect.Bottom));
        context.ArcTo(new Point(rect.Left, rect.Bottom - radius.BottomLeft), new Size(radius.BottomLeft, radius.BottomLeft), 0, false, SweepDirection.Clockwise);
        context.LineTo(new Point(rect.Left, rect.Top + radius.TopLeft));
        context.ArcTo(new Point(rect.Left + radius.TopLeft, rect.Top), new Size(radius.TopLeft, radius.TopLeft), 0, false, SweepDirection.Clockwise);
        context.EndFigure(true);
        return geometry;
    }
}
