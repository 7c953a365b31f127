/*
 * Exercises the frame and navigation service through a built main window. The first test covers
 * navigating with a parameter, an unknown page name, going back, and a page whose constructor
 * throws. The second clicks menu entries with the headless mouse and checks that the highlighted
 * entry follows whichever page the frame shows, including after GoBack.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModels;
using Xunit;
using ListBoxItem = Avalonia.Controls.ListBoxItem;

namespace Polymerium.Tests;

public class NavigationTests : FreshDataFolderTests
{
    /// <summary>
    /// Its constructor always throws, so navigating to it exercises the failure path.
    /// </summary>
    public class FailingPage : Page
    {
        public FailingPage() => throw new InvalidOperationException("cannot load");
    }

    [AvaloniaFact]
    public void The_frame_navigates_with_a_parameter_goes_back_and_shows_failures()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var frame = window.Frame;
        var navigation = services.GetRequiredService<NavigationService>();

        // The parameter given to Navigate reaches the page's view model; here the exception's
        // message is shown.
        navigation.Navigate(typeof(ExceptionPage), new Exception("given"));
        var shown = Assert.IsType<ExceptionPage>(frame.Content);
        Assert.Equal("given", Assert.IsType<ExceptionViewModel>(shown.DataContext).Message);

        // An unknown name shows PageNotReachedPage and still enters the history, so going back is
        // possible.
        navigation.Navigate("NoSuchPage");
        Assert.IsType<PageNotReachedPage>(frame.Content);
        Assert.True(frame.CanGoBack);

        // Going back restores the same page instance, not a new one.
        frame.GoBackCommand.Execute(null);
        Assert.Same(shown, frame.Content);

        // A constructor that throws yields ExceptionPage carrying that exception's message.
        navigation.Navigate(typeof(FailingPage));
        var failed = Assert.IsType<ExceptionPage>(frame.Content);
        Assert.Equal("cannot load", Assert.IsType<ExceptionViewModel>(failed.DataContext).Message);
    }

    [AvaloniaFact]
    public void A_menu_entry_always_leads_to_its_page_and_the_highlight_follows_the_page_shown()
    {
        var services = App.BuildServices();
        // Set before the window is built so no first-run modal covers the menu and swallows the
        // clicks.
        services.GetRequiredService<ConfigurationService>().Value.IsOobeFinished = true;
        var window = services.GetRequiredService<MainWindow>();
        var key = services.GetRequiredService<InstanceStore>().Create("Alpha", "1.20.1", null);
        window.Show();
        // Menu entries are found by their Tag, which holds the page name they lead to.
        ListBoxItem Entry(string page) => window.Menu.Items.OfType<ListBoxItem>().Single(x => (string?)x.Tag == page);
        void Click(string page)
        {
            // The point (20, 10) inside the entry is converted to window coordinates, so the down
            // and up events form a real click on it.
            var at = Entry(page).TranslatePoint(new Point(20, 10), window)!.Value;
            window.MouseDown(at, MouseButton.Left);
            window.MouseUp(at, MouseButton.Left);
        }

        Click("InstancesPage");
        Assert.IsType<InstancesPage>(window.Frame.Content);
        // A page with no menu entry clears the highlight, and clicking InstancesPage again still
        // navigates even though it was the last entry clicked.
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(key));
        Assert.Null(window.Menu.SelectedItem);
        Click("InstancesPage");
        Assert.IsType<InstancesPage>(window.Frame.Content);
        services.GetRequiredService<NavigationService>().Navigate("AccountsPage");
        Assert.Same(Entry("AccountsPage"), window.Menu.SelectedItem);
        // GoBack moves the highlight back to the entry of the page shown.
        window.Frame.GoBack();
        Assert.Same(Entry("InstancesPage"), window.Menu.SelectedItem);
    }
}
