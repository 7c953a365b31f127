/*
 * Code-behind for a notification sidebar that loads its markup and, on a dismiss click, asks its
 * overlay host to close it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.SidebarModels;

namespace Polymerium.Avalonia.Sidebars;

public partial class NotificationSidebar : Sidebar
{
    public NotificationSidebar() => InitializeComponent();

    /// <summary>
    /// The request names this sidebar as the one to dismiss; closing is left to whatever handles
    /// OverlayHost.DismissRequestedEventArgs.
    /// </summary>
    private void DismissButton_OnClick(object? sender, RoutedEventArgs e)
        => RaiseEvent(new OverlayHost.DismissRequestedEventArgs(this));
}
