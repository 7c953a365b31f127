/*
 * On a first run the window opens only the introduction modal, whose steps run welcome, features
 * and finish. Finish removes the modal, and a window from a new container then opens without it.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Components;
using Polymerium.Avalonia.Modals;
using Xunit;

namespace Polymerium.Tests;

public class OobeTests
{
    [AvaloniaFact]
    public void The_first_run_shows_the_introduction_until_it_is_finished()
    {
        var window = App.BuildServices().GetRequiredService<MainWindow>();
        // A first run shows exactly one Panel holding exactly one child, the modal.
        var modal = Assert.IsType<OobeModal>(window.Overlay.Children.OfType<Panel>().Single().Children.Single());
        Assert.IsType<OobeWelcome>(modal.Step);
        // Back is disabled on the first step.
        Assert.False(modal.BackCommand.CanExecute(null));

        modal.NextCommand.Execute(null);
        var features = Assert.IsType<OobeFeatures>(modal.Step);
        // The features step lists six entries, each with a non-empty title.
        Assert.Equal(6, features.Features.Count);
        Assert.All(features.Features, feature => Assert.NotEmpty(feature.Title));

        modal.NextCommand.Execute(null);
        Assert.IsType<OobeFinish>(modal.Step);
        Assert.True(modal.IsLastStep);

        modal.FinishCommand.Execute(null);
        Assert.Empty(window.Overlay.Children);
        // The finished state outlives the container, since a freshly built window shows nothing in
        // its overlay.
        Assert.Empty(App.BuildServices().GetRequiredService<MainWindow>().Overlay.Children);
    }
}
