/*
 * Avalonia page whose constructor only loads its markup-defined layout through
 * InitializeComponent.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class RecipesPage : Page
{
    public RecipesPage()
    {
        InitializeComponent();
    }
}
