// Stand-in for Huskui's interactive-element attached properties: RevealBrush and RevealBorderBrush
// light up an element's background and border around the pointer while the pointer is over it (a
// soft spot of the brush's colour following the pointer), and leave them as they were otherwise.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Media;

namespace Huskui.Avalonia.Controls;

public static class InteractiveElement
{
    public static readonly AttachedProperty<IBrush?> RevealBrushProperty =
        AvaloniaProperty.RegisterAttached<InputElement, IBrush?>("RevealBrush", typeof(InteractiveElement));

    public static readonly AttachedProperty<IBrush?> RevealBorderBrushProperty =
        AvaloniaProperty.RegisterAttached<InputElement, IBrush?>("RevealBorderBrush", typeof(InteractiveElement));

    /// <summary>The spot's radius in pixels.</summary>
    private const double Radius = 96d;

    private static readonly AttachedProperty<RevealState?> StateProperty =
        AvaloniaProperty.RegisterAttached<InputElement, RevealState?>("RevealState", typeof(InteractiveElement));

    static InteractiveElement()
    {
        RevealBrushProperty.Changed.AddClassHandler<InputElement>((element, _) => Hook(element));
        RevealBorderBrushProperty.Changed.AddClassHandler<InputElement>((element, _) => Hook(element));
    }

    public static IBrush? GetRevealBrush(InputElement element) => element.GetValue(RevealBrushProperty);

    public static void SetRevealBrush(InputElement element, IBrush? value) => element.SetValue(RevealBrushProperty, value);

    public static IBrush? GetRevealBorderBrush(InputElement element) => element.GetValue(RevealBorderBrushProperty);

    public static void SetRevealBorderBrush(InputElement element, IBrush? value) =>
        element.SetValue(RevealBorderBrushProperty, value);

    private static void Hook(InputElement element)
    {
        if (element.GetValue(StateProperty) != null) return;
        var state = new RevealState();
        element.SetValue(StateProperty, state);
        element.PointerMoved += (_, e) => state.Show(element, e.GetPosition(element));
        element.PointerExited += (_, _) => state.Hide();
    }

    private sealed class RevealState
    {
        private IDisposable? _background;
        private IDisposable? _border;

        public void Show(InputElement element, Point position)
        {
            Hide();
            _background = Apply(element, Border.BackgroundProperty, GetRevealBrush(element), position);
            _border = Apply(element, Border.BorderBrushProperty, GetRevealBorderBrush(element), position);
        }

        public void Hide()
        {
            _background?.Dispose();
            _border?.Dispose();
            _background = _border = null;
        }

        private static IDisposable? Apply(InputElement element, StyledProperty<IBrush?> property, IBrush? brush,
                                          Point position)
        {
            if (brush == null || !AvaloniaPropertyRegistry.Instance.IsRegistered(element, property)) return null;
            return element.SetValue(property, Spot(brush, position), BindingPriority.StyleTrigger);
        }

        private static IBrush Spot(IBrush brush, Point position)
        {
            if (brush is not ISolidColorBrush solid) return brush;
            var color = solid.Color;
            return new RadialGradientBrush
            {
                Center = new RelativePoint(position, RelativeUnit.Absolute),
                GradientOrigin = new RelativePoint(position, RelativeUnit.Absolute),
                RadiusX = new RelativeScalar(Radius, RelativeUnit.Absolute),
                RadiusY = new RelativeScalar(Radius, RelativeUnit.Absolute),
                Opacity = solid.Opacity,
                GradientStops =
                {
                    new GradientStop(color, 0d),
                    new GradientStop(Color.FromArgb(0, color.R, color.G, color.B), 1d)
                }
            };
        }
    }
}
