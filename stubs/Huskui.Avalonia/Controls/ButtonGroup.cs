// Stand-in for Huskui's ButtonGroup: its buttons side by side as one joined strip, rounded only
// at the outer ends (the strip's own rounded clip; the buttons inside lose their own corners).
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;

namespace Huskui.Avalonia.Controls;

public class ButtonGroup : ItemsControl
{
    protected override void PrepareContainerForItemOverride(Control container, object? item, int index)
    {
        base.PrepareContainerForItemOverride(container, item, index);
        if (item is Button button) button.SetValue(CornerRadiusProperty, new CornerRadius(0), BindingPriority.Style);
    }

    protected override Type StyleKeyOverride => typeof(ButtonGroup);
}
