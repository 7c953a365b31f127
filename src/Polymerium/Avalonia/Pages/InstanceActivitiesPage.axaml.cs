/*
 * Code-behind for a subpage whose constructor only loads its markup-defined layout.
 */
using Polymerium.Avalonia.Controls;
namespace Polymerium.Avalonia.Pages;

public partial class InstanceActivitiesPage : Subpage
{
    public InstanceActivitiesPage()
    {
        // Must run before any named controls from the markup are accessed.
        InitializeComponent();
    }
}
