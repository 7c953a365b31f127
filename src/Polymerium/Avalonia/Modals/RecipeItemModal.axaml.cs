/*
 * Code-behind for a modal whose content is defined in markup.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

public partial class RecipeItemModal : Modal
{
    public RecipeItemModal()
    {
        InitializeComponent();
    }
}
