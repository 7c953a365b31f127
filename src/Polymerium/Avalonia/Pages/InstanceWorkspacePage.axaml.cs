/*
 * Code-behind Subpage whose constructor loads the page's paired Avalonia markup layout.
 */
using Avalonia.Controls;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceWorkspacePage : Subpage
{
    public InstanceWorkspacePage() => InitializeComponent();
}
