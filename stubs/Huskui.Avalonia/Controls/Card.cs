// Stand-in for Huskui's Card: a rounded, bordered surface around its content. With Bubbling the
// card swells a little while the pointer is over it.
using System;
using Avalonia;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class Card : ContentControl
{
    public static readonly StyledProperty<bool> BubblingProperty =
        AvaloniaProperty.Register<Card, bool>(nameof(Bubbling));

    public bool Bubbling
    {
        get => GetValue(BubblingProperty);
        set => SetValue(BubblingProperty, value);
    }

    protected override Type StyleKeyOverride => typeof(Card);
}
