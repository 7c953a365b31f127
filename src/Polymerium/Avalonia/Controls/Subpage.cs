using System.Threading.Tasks;
using Avalonia;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// One of an instance's pages, shown in the Frame of the instance's page host (InstancePage),
/// which navigates to it with the instance's key.
/// </summary>
public class Subpage : Page
{
    public virtual void OnNavigatedTo(object parameter) { }

    public virtual void OnNavigatedFrom() { }

    protected override Task OnNavigatedToAsync(NavigationEventArgs e)
    {
        if (e.Parameter != null) OnNavigatedTo(e.Parameter);
        return Task.CompletedTask;
    }

    protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
    {
        base.OnDetachedFromVisualTree(e);
        OnNavigatedFrom();
    }
}
