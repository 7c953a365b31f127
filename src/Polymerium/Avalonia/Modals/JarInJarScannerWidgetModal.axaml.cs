/*
 * A modal dialog whose constructor only loads its paired markup layout.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

public partial class JarInJarScannerWidgetModal : Modal
{
    public JarInJarScannerWidgetModal()
    {
        InitializeComponent();
    }
}
