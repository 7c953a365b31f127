// Stand-in for Huskui's Page: content under an optional header, shown inside a Frame.
using System;
using Avalonia;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class Page : ContentControl
{
    public static readonly StyledProperty<object?> HeaderProperty =
        AvaloniaProperty.Register<Page, object?>(nameof(Header));

    public static readonly StyledProperty<bool> IsHeaderVisibleProperty =
        AvaloniaProperty.Register<Page, bool>(nameof(IsHeaderVisible), true);

    public object? Header
    {
        get => GetValue(HeaderProperty);
        set => SetValue(HeaderProperty, value);
    }

    public bool IsHeaderVisible
    {
        get => GetValue(IsHeaderVisibleProperty);
        set => SetValue(IsHeaderVisibleProperty, value);
    }

    protected override Type StyleKeyOverride => typeof(Page);
}
