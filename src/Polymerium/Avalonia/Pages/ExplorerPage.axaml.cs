using Avalonia.Controls;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Views.Explorers;

namespace Polymerium.Avalonia.Pages;

public partial class ExplorerPage : ScopedPage
{
    public ExplorerPage()
    {
        // Named controls from the markup stay unset until this call completes.
        InitializeComponent();
    }
}
