using Avalonia;
using Avalonia.Controls;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Controls;

/// <summary>Shows its content, or an icon and a text in its place while IsEmpty.</summary>
public class EmptyContainer : ContentControl
{
    public static readonly StyledProperty<bool> IsEmptyProperty =
        AvaloniaProperty.Register<EmptyContainer, bool>(nameof(IsEmpty));

    public static readonly StyledProperty<string?> TextProperty =
        AvaloniaProperty.Register<EmptyContainer, string?>(nameof(Text));

    public static readonly StyledProperty<Symbol> IconProperty =
        AvaloniaProperty.Register<EmptyContainer, Symbol>(nameof(Icon), Symbol.Box);

    public bool IsEmpty
    {
        get => GetValue(IsEmptyProperty);
        set => SetValue(IsEmptyProperty, value);
    }

    public string? Text
    {
        get => GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public Symbol Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }
}
