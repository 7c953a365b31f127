using Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.Pages;

public partial class ExplorerPage : ScopedPage
{
    /// <summary>
    /// Builds the page's controls; the service-taking constructor chains here, so both ways of
    /// creating the page share this setup.
    /// </summary>
    public ExplorerPage()
    {
        InitializeComponent();
        BuildLayout();
    }

    /// <summary>The program's navigation creates the page with the services its code-behind uses.</summary>
    [ActivatorUtilitiesConstructor]
    public ExplorerPage(NavigationService navigation, NotificationService notification) : this()
    {
        // These are set only after this() has run, so InitializeComponent and BuildLayout still
        // see both services as null.
        NavigationService = navigation;
        Notification = notification;
    }

    /// <summary>
    /// The null! initializer quiets nullable warnings; both services stay null when only the
    /// parameterless constructor is used.
    /// </summary>
    private NavigationService NavigationService { get; } = null!;
    private NotificationService Notification { get; } = null!;
}
