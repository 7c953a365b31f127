using System;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia;

public partial class App : Application
{
    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = BuildServices().GetRequiredService<MainWindow>();
        base.OnFrameworkInitializationCompleted();
    }

    public static IServiceProvider BuildServices() =>
        new ServiceCollection()
            .AddSingleton<ConfigurationService>()
            .AddSingleton<NavigationService>()
            .AddSingleton<RepositoryClient>()
            .AddSingleton<OverlayService>()
            .AddSingleton<NotificationService>()
            .AddSingleton<AccountStore>()
            .AddSingleton<InstanceStore>()
            .AddSingleton<InstanceLauncher>()
            .AddSingleton<InstanceActions>()
            .AddSingleton<MainWindow>()
            .BuildServiceProvider();
}
