// Stand-in for Huskui's Page: content under an optional header, shown inside a Frame, which tells
// it through OnNavigatedToAsync when it has been navigated to.
using System;
using System.Threading.Tasks;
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

    /// <summary>Called by the Frame once the page is shown, with the navigation's parameter.</summary>
    protected internal virtual Task OnNavigatedToAsync(NavigationEventArgs e) => Task.CompletedTask;

    protected override Type StyleKeyOverride => typeof(Page);
}
