/*
 * Code-behind for a page that only loads its markup-defined layout.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class SnapshotCreationPage : Page
{
    public SnapshotCreationPage()
    {
        // Builds the page's controls from its markup when constructed.
        InitializeComponent();
    }
}
