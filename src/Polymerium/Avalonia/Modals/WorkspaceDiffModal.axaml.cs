/*
 * Code-behind for a Modal whose constructor only loads its XAML-defined content.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

public partial class WorkspaceDiffModal : Modal
{
    public WorkspaceDiffModal()
    {
        InitializeComponent();
    }
}
