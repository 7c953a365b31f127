/*
 * Page code-behind with no logic beyond loading its markup.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class MaintenanceStoragePage : Page
{
    public MaintenanceStoragePage()
    {
        // Named controls from the markup exist only after this call.
        InitializeComponent();
    }
}
