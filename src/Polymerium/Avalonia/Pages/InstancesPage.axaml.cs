/*
 * Page code-behind whose constructor only loads the controls defined in markup.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstancesPage : Page
{
    public InstancesPage()
    {
        // Must run before the page's controls are used.
        InitializeComponent();
    }
}
