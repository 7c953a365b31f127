using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia;

public partial class App : Application
{
    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
        LoadCompiledResources();
    }

    /// <summary>
    /// The control themes and styles that exist only as compiled XAML in src/CompiledAvaloniaXaml:
    /// each control theme under the key its control or view looks it up by, the BlurBackdrop
    /// dictionary and the Addons styles (window font, text box menu, code fonts, dialog and switch
    /// texts). The window font is the MainFontFamily resource, the theme's font until a setting
    /// replaces it.
    /// </summary>
    private void LoadCompiledResources()
    {
        var services = XamlIlRuntimeHelpers.CreateRootServiceProviderV3(null);
        var themes = new ResourceDictionary();
        CompiledAvaloniaXaml.CompiledThemes.PopulateThemes(services, themes);
        CompiledAvaloniaXaml.CompiledTemplates.PopulateThemes(services, themes);
        Resources.MergedDictionaries.Add(themes);
        Resources.MergedDictionaries.Add(CompiledAvaloniaXaml.CompiledThemes.BuildBlurBackdropResources(services));
        if (!Resources.ContainsKey("MainFontFamily"))
            Resources["MainFontFamily"] =
                TryGetResource("ContentControlThemeFontFamily", ActualThemeVariant, out var font) && font is FontFamily
                    ? font
                    : FontFamily.Default;
        Styles.Add(CompiledAvaloniaXaml.CompiledThemes.BuildAddonsStyles(services));
    }

    public override void OnFrameworkInitializationCompleted()
    {
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            desktop.MainWindow = BuildServices().GetRequiredService<MainWindow>();
            // The update's installer replaces the program, so the program closes once it runs.
            WeakReferenceMessenger.Default.Register<UpdateInstallerStartedMessage>(this, (_, _) => desktop.Shutdown());
        }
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
            .AddSingleton<SnapshotStore>()
            .AddSingleton<RecipeStore>()
            .AddSingleton<RecipeActions>()
            .AddSingleton<MainWindow>()
            .BuildServiceProvider();
}
