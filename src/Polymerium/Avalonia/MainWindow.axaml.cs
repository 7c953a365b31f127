using Avalonia.Controls;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia;

public partial class MainWindow : Window
{
    private readonly NavigationService _navigation;

    public MainWindow(NavigationService navigation)
    {
        InitializeComponent();
        _navigation = navigation;
        navigation.SetHandler(Frame);
        Menu.SelectedIndex = 0;
    }

    private void Menu_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (Menu.SelectedItem is ListBoxItem { Tag: string page }) _navigation.Navigate(page);
    }
}
