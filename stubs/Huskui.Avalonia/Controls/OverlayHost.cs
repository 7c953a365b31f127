// Stand-in for Huskui's overlay host: lays modals and dialogs centred over a dimmed window,
// sidebars along the right edge and toasts along the bottom, and removes each one when it asks
// to be dismissed (or, for sidebars and toasts, when the space beside it is clicked).
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Media;

namespace Huskui.Avalonia.Controls;

public class OverlayHost : Panel
{
    public static readonly RoutedEvent<DismissRequestedEventArgs> DismissRequestedEvent =
        RoutedEvent.Register<OverlayHost, DismissRequestedEventArgs>("DismissRequested", RoutingStrategies.Bubble);

    public OverlayHost() => AddHandler(DismissRequestedEvent, (_, e) =>
    {
        if (e.Item is Control item) Dismiss(item);
        e.Handled = true;
    });

    public void Pop(Control item)
    {
        var layer = new Panel { Background = Brushes.Transparent };
        switch (item)
        {
            case Sidebar:
                item.HorizontalAlignment = HorizontalAlignment.Right;
                item.VerticalAlignment = VerticalAlignment.Stretch;
                layer.PointerPressed += (_, e) => { if (e.Source == layer) Dismiss(item); };
                break;
            case Toast:
                item.HorizontalAlignment = HorizontalAlignment.Stretch;
                item.VerticalAlignment = VerticalAlignment.Bottom;
                layer.PointerPressed += (_, e) => { if (e.Source == layer) Dismiss(item); };
                break;
            default:
                item.HorizontalAlignment = HorizontalAlignment.Center;
                item.VerticalAlignment = VerticalAlignment.Center;
                if (this.TryFindResource("OverlayMaskBrush", ActualThemeVariant, out var mask)) layer.Background = mask as IBrush;
                break;
        }
        layer.Children.Add(item);
        Children.Add(layer);
    }

    public void Dismiss(Control item)
    {
        var layer = Children.OfType<Panel>().FirstOrDefault(l => l.Children.Contains(item));
        if (layer == null) return;
        layer.Children.Remove(item);
        Children.Remove(layer);
        (item as IOverlayItem)?.OnDismissed();
    }

    public class DismissRequestedEventArgs(object? item) : RoutedEventArgs(DismissRequestedEvent)
    {
        public object? Item { get; } = item;
    }
}

/// <summary>What a control shown by the overlay host learns when it is taken away.</summary>
internal interface IOverlayItem
{
    void OnDismissed();
}
