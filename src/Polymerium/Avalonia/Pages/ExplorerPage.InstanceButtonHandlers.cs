/*
 * Click handlers for the explorer page's instance buttons: one starts instance setup through a
 * factory resolved from the page's scope, one asks the view model for a refresh, and one passes a
 * filter button's first option to the side navigation as the Explorer tag.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using DynamicData.Kernel;
using Polymerium.Abstractions.Ids;
using Polymerium.App.Models;
using Polymerium.App.PageModels;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Controls.Extensions;
using Polymerium.Avalonia.Factories;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Services;
using Polymerium.Core.Services;
using System;
using System.Collections.Immutable;
using System.Linq;
using Trident.Core.Utilities;

namespace Polymerium.Avalonia.Pages;

public partial class ExplorerPage : ScopedPage
{
    /// <summary>
    /// Styles and control themes are matched against ExplorerPage itself.
    /// </summary>
    protected override Type StyleKeyOverride => typeof(ExplorerPage);

    private void OnCreateInstanceButtonClick(object? sender, RoutedEventArgs e)
    {
        // The factory comes from this page's Scope, so each setup it creates is tied to that
        // scope.
        var factory = ServiceContainer.Scoped<InstanceSetupFactory>(Scope);
        var instance = factory.Create();
        instance.SetPresetByPack(null);
    }

    private void OnRefreshInstancesButtonClick(object? sender, RoutedEventArgs e)
    {
        ViewModel.RequestRefresh();
    }

    private void OnInstanceFilterTristateButtonClick(object? sender, RoutedEventArgs e)
    {
        // Returns early unless the sender is a TristateButton whose first option is a string, for
        // example when Options is empty.
        if (sender is not TristateButton menu || menu.Options.FirstOrDefault() is not string tag)
            return;
        var model = this.Primary<PrimarySideNavigationModel>();
        // The tag is stored under the Explorer entry of the primary side navigation.
        model.SetTag(NavigationPages.Explorer, tag);
    }
}
