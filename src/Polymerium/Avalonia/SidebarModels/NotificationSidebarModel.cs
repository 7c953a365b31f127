/*
 * Exposes the notification service's own collection to the sidebar and changes its items through
 * relay commands, so every other view of that collection sees the same changes.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.SidebarModels;

public partial class NotificationSidebarModel(NotificationService notification)
{
    public ObservableCollection<NotificationModel> Notifications => notification.Notifications;

    [RelayCommand]
    private void MarkAllAsRead()
    {
        // Only each item's flag changes, not the collection itself.
        foreach (var item in Notifications) item.IsRead = true;
    }

    [RelayCommand]
    private void MarkAsRead(NotificationModel item) => item.IsRead = true;

    [RelayCommand]
    private void MarkAsUnread(NotificationModel item) => item.IsRead = false;

    /// <summary>
    /// Removing from the shared collection drops the item everywhere.
    /// </summary>
    [RelayCommand]
    private void Remove(NotificationModel item) => Notifications.Remove(item);
}
