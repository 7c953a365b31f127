// Stand-in for Huskui's IconLabel: a FluentIcons symbol followed by a text, both in the control's
// font size and foreground.
using System;
using Avalonia;
using Avalonia.Controls.Primitives;
using FluentIcons.Common;

namespace Huskui.Avalonia.Controls;

public class IconLabel : TemplatedControl
{
    public static readonly StyledProperty<Symbol> IconProperty =
        AvaloniaProperty.Register<IconLabel, Symbol>(nameof(Icon));

    public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<IconLabel, string?>(nameof(Text));

    public static readonly StyledProperty<double> SpacingProperty =
        AvaloniaProperty.Register<IconLabel, double>(nameof(Spacing), 6d);

    public Symbol Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public double Spacing
    {
        get => GetValue(SpacingProperty);
        set => SetValue(SpacingProperty, value);
    }

    protected override Type StyleKeyOverride => typeof(IconLabel);
}
