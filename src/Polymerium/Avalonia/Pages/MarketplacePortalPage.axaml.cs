/*
 * Avalonia page code-behind whose constructor builds the XAML-defined content.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class MarketplacePortalPage : Page
{
    /// <summary>
    /// InitializeComponent comes from the generated partial class for the paired markup.
    /// </summary>
    public MarketplacePortalPage() => InitializeComponent();
}
