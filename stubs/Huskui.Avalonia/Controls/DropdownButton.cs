// Stand-in for Huskui's DropdownButton: a drop-down button (with its chevron) whose click opens a
// menu of MenuItems, at least Attached.MinExpandedWidth wide.
using System;
using Avalonia.Collections;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class DropdownButton : DropDownButton
{
    private readonly MenuFlyout _menu = new();

    public DropdownButton()
    {
        _menu.ItemsSource = MenuItems;
        _menu.Opening += (_, _) =>
        {
            var minWidth = Attached.GetMinExpandedWidth(this);
            foreach (var item in MenuItems) item.MinWidth = minWidth;
        };
        Flyout = _menu;
    }

    public AvaloniaList<MenuItem> MenuItems { get; } = [];

    protected override Type StyleKeyOverride => typeof(DropDownButton);
}
