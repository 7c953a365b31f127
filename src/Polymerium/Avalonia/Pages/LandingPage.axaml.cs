using System.ComponentModel.Design;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class LandingPage : Page
{
    /// <summary>
    /// Code-behind for the landing page; there is no paired XAML, the whole tree is built in code by
    /// Populate, and the page model comes from NavigationService as the DataContext.
    /// </summary>
    public LandingPage()
    {
        // Builds the page tree in code; there is no XAML to load.
        InitializeComponent();
    }

    /// <summary>Stands in for the generated loader: the translations need no services, so an empty container serves.</summary>
    private void InitializeComponent() => Populate(new ServiceContainer(), this);
}
