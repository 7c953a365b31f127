/*
 * Page code-behind whose only work is building its declared layout.
 */
using Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class ExceptionPage : Huskui.Avalonia.Controls.Page
{
    public ExceptionPage()
    {
        // Named child controls exist only after this call.
        InitializeComponent();
    }
}
