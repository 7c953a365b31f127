// Stand-in for Huskui's Modal: a card over the window that closes itself through Dismiss.
using System;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class Modal : ContentControl, IOverlayItem
{
    public void Dismiss() => RaiseEvent(new OverlayHost.DismissRequestedEventArgs(this));

    void IOverlayItem.OnDismissed() => OnDismissed();

    protected virtual void OnDismissed() { }

    protected override Type StyleKeyOverride => typeof(Modal);
}
