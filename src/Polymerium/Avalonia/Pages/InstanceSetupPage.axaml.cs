/*
 * Code-behind for a Subpage; its constructor only loads the markup-defined layout.
 */
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    public InstanceSetupPage()
    {
        InitializeComponent();
    }
}
