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
    /// <summary>The subpage's bar of counts and actions, shown as the page's header.</summary>
    public object? NavBar
    {
        get => Header;
        set => Header = value;
    }

    /// <summary>The subpage's body (a view, not a brush), shown as the page's content.</summary>
    public new object? Background
    {
        get => Content;
        set => Content = value;
    }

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
