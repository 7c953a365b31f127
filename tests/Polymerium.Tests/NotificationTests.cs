/*
 * A message popped through the notification service is kept until the window's notification button
 * opens the sidebar, whose model lists it unread; marking all read and removing the item are then
 * checked.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.SidebarModels;
using Polymerium.Avalonia.Sidebars;
using Xunit;

namespace Polymerium.Tests;

public class NotificationTests
{
    [AvaloniaFact]
    public void Messages_are_kept_in_the_sidebar_that_the_window_opens()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NotificationService>().PopMessage("Title", "Message", GrowlLevel.Danger);

        // Raising Click directly opens the sidebar in the overlay's last Panel without laying the
        // window out.
        window.NotificationButton.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        var sidebar = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<NotificationSidebar>().Single();
        var model = Assert.IsType<NotificationSidebarModel>(sidebar.DataContext);
        var item = Assert.Single(model.Notifications);
        Assert.Equal(("Title", "Message", GrowlLevel.Danger, false), (item.Subject, item.Description, item.Level, item.IsRead));

        // Marking all as read flips IsRead on the existing item, and removing it empties the list.
        model.MarkAllAsReadCommand.Execute(null);
        Assert.True(item.IsRead);
        model.RemoveCommand.Execute(item);
        Assert.Empty(model.Notifications);
    }
}
