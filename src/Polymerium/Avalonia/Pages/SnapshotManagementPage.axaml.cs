using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class SnapshotManagementPage : Page
{
    public SnapshotManagementPage()
    {
        // Loads the paired XAML, whose compiled bindings expect a SnapshotManagementPageModel.
        InitializeComponent();
    }
}
