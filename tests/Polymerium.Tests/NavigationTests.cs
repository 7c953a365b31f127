using System;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModels;
using Xunit;

namespace Polymerium.Tests;

public class NavigationTests
{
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

        navigation.Navigate(typeof(ExceptionPage), new Exception("given"));
        var shown = Assert.IsType<ExceptionPage>(frame.Content);
        Assert.Equal("given", Assert.IsType<ExceptionViewModel>(shown.DataContext).Message);

        navigation.Navigate("NoSuchPage");
        Assert.IsType<PageNotReachedPage>(frame.Content);
        Assert.True(frame.CanGoBack);

        frame.GoBackCommand.Execute(null);
        Assert.Same(shown, frame.Content);

        navigation.Navigate(typeof(FailingPage));
        var failed = Assert.IsType<ExceptionPage>(frame.Content);
        Assert.Equal("cannot load", Assert.IsType<ExceptionViewModel>(failed.DataContext).Message);
    }
}
