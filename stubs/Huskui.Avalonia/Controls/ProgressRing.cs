// Stand-in for Huskui's ProgressRing: a ring that fills clockwise from the top as Value goes from
// Minimum to Maximum (by default 0 to 100), with the percentage in its middle when
// ShowProgressText; while IsIndeterminate a quarter arc spins around the track instead.
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;

namespace Huskui.Avalonia.Controls;

public class ProgressRing : RangeBase
{
    public static readonly StyledProperty<bool> IsIndeterminateProperty =
        AvaloniaProperty.Register<ProgressRing, bool>(nameof(IsIndeterminate));

    public static readonly StyledProperty<double> StrokeWidthProperty =
        AvaloniaProperty.Register<ProgressRing, double>(nameof(StrokeWidth), 4d);

    public static readonly StyledProperty<double> TrackStrokeWidthProperty =
        AvaloniaProperty.Register<ProgressRing, double>(nameof(TrackStrokeWidth), 4d);

    public static readonly StyledProperty<bool> ShowProgressTextProperty =
        AvaloniaProperty.Register<ProgressRing, bool>(nameof(ShowProgressText), true);

    private Arc? _indicator;
    private TextBlock? _text;

    public ProgressRing() => Update();

    public bool IsIndeterminate
    {
        get => GetValue(IsIndeterminateProperty);
        set => SetValue(IsIndeterminateProperty, value);
    }

    public double StrokeWidth
    {
        get => GetValue(StrokeWidthProperty);
        set => SetValue(StrokeWidthProperty, value);
    }

    public double TrackStrokeWidth
    {
        get => GetValue(TrackStrokeWidthProperty);
        set => SetValue(TrackStrokeWidthProperty, value);
    }

    public bool ShowProgressText
    {
        get => GetValue(ShowProgressTextProperty);
        set => SetValue(ShowProgressTextProperty, value);
    }

    /// <summary>The filled share of the ring, from 0 to 1.</summary>
    private double Ratio => Maximum > Minimum ? Math.Clamp((Value - Minimum) / (Maximum - Minimum), 0d, 1d) : 0d;

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        _indicator = e.NameScope.Find<Arc>("PART_Indicator");
        _text = e.NameScope.Find<TextBlock>("PART_Text");
        Update();
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == ValueProperty || change.Property == MinimumProperty ||
            change.Property == MaximumProperty || change.Property == IsIndeterminateProperty ||
            change.Property == ShowProgressTextProperty)
            Update();
    }

    private void Update()
    {
        PseudoClasses.Set(":indeterminate", IsIndeterminate);
        PseudoClasses.Set(":text", ShowProgressText && !IsIndeterminate);
        if (_indicator != null) _indicator.SweepAngle = IsIndeterminate ? 90d : 360d * Ratio;
        if (_text != null) _text.Text = (Ratio * 100d).ToString("0", CultureInfo.InvariantCulture) + "%";
    }

    protected override Type StyleKeyOverride => typeof(ProgressRing);
}
