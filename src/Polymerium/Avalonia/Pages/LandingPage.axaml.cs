using Avalonia.Media.Imaging;
using AvaloniaGraph.GraphPanel.Renderers;
using Humanizer.Localisation;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using NeoSmart.Caching.Sqlite;
using Polymerium.Avalonia.Controls.PackagerCards;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.ViewModels.Pages;
using System.Collections.Immutable;

using Tomlyn.Syntax;

namespace Polymerium.Avalonia.Pages;

public partial class LandingPage : Page
{
    /// <summary>
    /// Code-behind for the landing page; all layout and bindings come from the paired XAML, so this
    /// class holds no logic.
    /// </summary>
    public LandingPage()
    {
        // Loads the XAML layout; named controls stay null until this runs.
        InitializeComponent();
    }
}
