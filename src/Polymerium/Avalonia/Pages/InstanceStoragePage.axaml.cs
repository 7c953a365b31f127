/*
 * Code-behind for a Subpage whose content is defined in markup.
 */
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceStoragePage : Subpage
{
    public InstanceStoragePage()
    {
        // Builds the markup-defined controls, so this must run before they are used.
        InitializeComponent();
    }
}
