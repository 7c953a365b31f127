// Stand-in for Huskui's general attached properties: MinExpandedWidth, the least width of what a
// control expands into (the menu of a DropdownButton).
using Avalonia;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public static class Attached
{
    public static readonly AttachedProperty<double> MinExpandedWidthProperty =
        AvaloniaProperty.RegisterAttached<Control, double>("MinExpandedWidth", typeof(Attached));

    public static double GetMinExpandedWidth(Control control) => control.GetValue(MinExpandedWidthProperty);

    public static void SetMinExpandedWidth(Control control, double value) => control.SetValue(MinExpandedWidthProperty, value);
}
