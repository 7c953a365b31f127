/*
 * Avalonia page code-behind whose constructor only loads its XAML-defined layout.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class SnapshotPortalPage : Page
{
    public SnapshotPortalPage()
    {
        InitializeComponent();
    }
}
