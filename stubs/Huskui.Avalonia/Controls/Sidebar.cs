// Stand-in for Huskui's Sidebar: a panel along the window's right edge.
using System;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class Sidebar : ContentControl
{
    public void Dismiss() => RaiseEvent(new OverlayHost.DismissRequestedEventArgs(this));

    protected override Type StyleKeyOverride => typeof(Sidebar);
}
