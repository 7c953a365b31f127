/*
 * Code-behind for a ScopedPage whose constructor only loads its XAML-defined layout.
 */
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class PageNotReachedPage : ScopedPage
{
    public PageNotReachedPage()
    {
        InitializeComponent();
    }
}
