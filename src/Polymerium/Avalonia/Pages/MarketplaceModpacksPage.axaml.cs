/*
 * Avalonia page whose code-behind just builds its XAML-declared content.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class MarketplaceModpacksPage : Page
{
    /// <summary>
    /// InitializeComponent loads the controls from the paired markup file.
    /// </summary>
    public MarketplaceModpacksPage() => InitializeComponent();
}
