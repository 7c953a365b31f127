// Stand-in for Huskui's button extensions: the attached Type; Dashed draws the button's outline as
// a dashed line (in the theme's border brush) in place of its solid border, over a clear background.
using System;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Media;

namespace Huskui.Avalonia.Controls;

public enum ButtonType
{
    Default,
    Dashed
}

public static class ButtonExtensions
{
    public static readonly AttachedProperty<ButtonType> TypeProperty =
        AvaloniaProperty.RegisterAttached<Button, ButtonType>("Type", typeof(ButtonExtensions));

    /// <summary>Undoes what Dashed changed on a button.</summary>
    private static readonly AttachedProperty<IDisposable?> RestoreProperty =
        AvaloniaProperty.RegisterAttached<Button, IDisposable?>("Restore", typeof(ButtonExtensions));

    static ButtonExtensions() => TypeProperty.Changed.AddClassHandler<Button>(OnTypeChanged);

    public static ButtonType GetType(Button button) => button.GetValue(TypeProperty);

    public static void SetType(Button button, ButtonType value) => button.SetValue(TypeProperty, value);

    private static void OnTypeChanged(Button button, AvaloniaPropertyChangedEventArgs e)
    {
        button.GetValue(RestoreProperty)?.Dispose();
        button.ClearValue(RestoreProperty);
        if (e.NewValue is not ButtonType.Dashed) return;
        var outline = new Rectangle
        {
            IsHitTestVisible = false,
            StrokeThickness = 1,
            StrokeDashArray = new AvaloniaList<double> { 4, 3 }
        };
        outline.Bind(Shape.StrokeProperty, button.GetResourceObservable("ControlBorderBrush"));
        void Round() => outline.RadiusX = outline.RadiusY = button.CornerRadius.TopLeft;
        void OnChanged(object? sender, AvaloniaPropertyChangedEventArgs change)
        {
            if (change.Property == TemplatedControl.CornerRadiusProperty) Round();
        }
        Round();
        button.PropertyChanged += OnChanged;
        AdornerLayer.SetAdorner(button, outline);
        // Style priority: a brush the view sets on the button itself still wins.
        var border = button.SetValue(TemplatedControl.BorderBrushProperty, Brushes.Transparent, BindingPriority.Style);
        var background = button.SetValue(TemplatedControl.BackgroundProperty, Brushes.Transparent, BindingPriority.Style);
        button.SetValue(RestoreProperty, new Restore(() =>
        {
            button.PropertyChanged -= OnChanged;
            AdornerLayer.SetAdorner(button, null);
            border?.Dispose();
            background?.Dispose();
        }));
    }

    private sealed class Restore(Action undo) : IDisposable
    {
        public void Dispose() => undo();
    }
}
