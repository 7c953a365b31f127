using System.Collections.ObjectModel;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Shows short messages in the corner of the main window and keeps them for the notification sidebar.
/// </summary>
public class NotificationService
{
    private WindowNotificationManager? _manager;

    public void SetHandler(TopLevel host) =>
        _manager = new WindowNotificationManager(host) { Position = NotificationPosition.BottomRight, MaxItems = 4 };

    /// <summary>What the notification sidebar lists, newest first.</summary>
    public ObservableCollection<NotificationModel> Notifications { get; } = [];

    public void PopMessage(string title, string message, GrowlLevel level = GrowlLevel.Information)
    {
        Notifications.Insert(0, new NotificationModel(title, message, level));
        _manager?.Show(new Notification(title, message, level switch
        {
            GrowlLevel.Success => NotificationType.Success,
            GrowlLevel.Warning => NotificationType.Warning,
            GrowlLevel.Danger => NotificationType.Error,
            _ => NotificationType.Information
        }));
    }
}
