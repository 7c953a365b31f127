/*
 * Hands the page frame, overlay host and window itself to the navigation, overlay and notification
 * services. It then keeps the side menu and the frame's page in step in both directions: showing a
 * page highlights its menu item, and picking an item navigates. The two directions feed each
 * other, so each side compares page names before acting to stop a loop. On first run it also opens
 * the introduction modal.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.SidebarModels;
using Polymerium.Avalonia.Sidebars;

namespace Polymerium.Avalonia;

public partial class MainWindow : Window
{
    private readonly NavigationService _navigation;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;

    public MainWindow(NavigationService navigation, ConfigurationService configuration, OverlayService overlay,
                      NotificationService notification)
    {
        InitializeComponent();
        _navigation = navigation;
        _overlay = overlay;
        _notification = notification;
        // The handlers are set before the menu's selection is set below, since picking a menu item
        // goes through the navigation service.
        navigation.SetHandler(Frame);
        overlay.SetHandler(Overlay);
        notification.SetHandler(this);
        // The menu's highlight follows the page shown, whichever way it was reached.
        Frame.PropertyChanged += (_, e) =>
        {
            // Only changes of the shown page matter. A page with no matching menu item leaves the
            // menu with nothing selected.
            if (e.Property == ContentControl.ContentProperty)
                Menu.SelectedItem = Menu.Items.OfType<ListBoxItem>().FirstOrDefault(x => x.Tag as string == Frame.Content?.GetType().Name);
        };
        Menu.SelectedIndex = 0;
        // The first run opens with the introduction over the landing page.
        if (!configuration.Value.IsOobeFinished) Overlay.Pop(new OobeModal(configuration));
    }

    private void NotificationButton_OnClick(object? sender, RoutedEventArgs e) =>
        _overlay.PopSidebar(new NotificationSidebar { DataContext = new NotificationSidebarModel(_notification) });

    private void Menu_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        // This is skipped when the frame already shows the page, which is the case when the
        // selection was just set by the content handler in the constructor.
        if (Menu.SelectedItem is ListBoxItem { Tag: string page } && Frame.Content?.GetType().Name != page) _navigation.Navigate(page);
    }
}
