using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class SettingsPage : Page
{
    public SettingsPage()
    {
        // Loads the XAML; compiled bindings expect a SettingsPageModel DataContext.
        InitializeComponent();
    }
}
