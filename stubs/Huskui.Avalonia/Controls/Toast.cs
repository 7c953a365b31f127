// Stand-in for Huskui's Toast: a sheet along the window's bottom with a header, content and footer.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Huskui.Avalonia.Controls;

public class Toast : HeaderedContentControl
{
    public static readonly StyledProperty<object?> FooterProperty =
        AvaloniaProperty.Register<Toast, object?>(nameof(Footer));

    public object? Footer
    {
        get => GetValue(FooterProperty);
        set => SetValue(FooterProperty, value);
    }

    public void Dismiss() => RaiseEvent(new OverlayHost.DismissRequestedEventArgs(this));

    protected override Type StyleKeyOverride => typeof(Toast);
}
