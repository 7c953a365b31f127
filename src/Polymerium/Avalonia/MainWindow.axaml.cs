using Avalonia.Controls;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia;

public partial class MainWindow : Window
{
    private readonly NavigationService _navigation;

    public MainWindow(NavigationService navigation, ConfigurationService configuration, OverlayService overlay,
                      NotificationService notification)
    {
        InitializeComponent();
        _navigation = navigation;
        navigation.SetHandler(Frame);
        overlay.SetHandler(Overlay);
        notification.SetHandler(this);
        Menu.SelectedIndex = 0;
        // The first run opens with the introduction over the landing page.
        if (!configuration.Value.IsOobeFinished) Overlay.Pop(new OobeModal(configuration));
    }

    private void Menu_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (Menu.SelectedItem is ListBoxItem { Tag: string page }) _navigation.Navigate(page);
    }
}
