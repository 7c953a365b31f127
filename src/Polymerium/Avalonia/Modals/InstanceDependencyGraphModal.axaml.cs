/*
 * Modal dialog whose content and layout come from its paired XAML markup.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

public partial class InstanceDependencyGraphModal : Modal
{
    public InstanceDependencyGraphModal()
    {
        // Builds the XAML-defined controls; they do not exist before this call.
        InitializeComponent();
    }
}
