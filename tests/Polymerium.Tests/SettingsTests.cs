/*
 * Checks that launch settings changed on the global settings page, opened from an instance's
 * properties page, are stored and reach the launched game wherever an instance sets no value of
 * its own. Two instances are created, and one of them overrides memory and window width. Global
 * memory, width and height are then changed, both instances are launched together, and each one's
 * latest.log is searched for the resulting JVM and game arguments.
 */
using System.IO;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

/// <summary>SettingsPage as "Open global settings" opens it: the launch settings that instances without overrides use.</summary>
public sealed class SettingsTests : FreshDataFolderTests
{
    [AvaloniaFact]
    public async Task Global_memory_and_window_size_reach_the_game_where_the_instance_overrides_none()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        var store = services.GetRequiredService<InstanceStore>();
        var plain = store.Create("Plain", "1.20.1", null);
        var tuned = store.Create("Tuned", "1.20.1", null);
        // The instance page opens on its properties subpage, so the properties model is found
        // inside the instance page's subframe.
        services.GetRequiredService<NavigationService>().Navigate("InstancePage", new InstancePageTarget(tuned, "InstancePropertiesPage"));
        var properties = Assert.IsType<InstancePropertiesPageModel>(
            Assert.IsType<InstancePropertiesPage>(Assert.IsType<InstancePage>(window.Frame.Content).Subframe.Content).DataContext);
        properties.JavaMaxMemoryOverride = 1024;
        properties.WindowWidthOverride = "1280";

        properties.NavigateToGlobalSettingsCommand.Execute(null);
        var settings = Assert.IsType<SettingsPageModel>(Assert.IsType<SettingsPage>(window.Frame.Content).DataContext);
        settings.JavaMaxMemory = 6144;
        settings.WindowWidth = "1600";
        settings.WindowHeight = "900";
        // A separate ConfigurationService instance is read, so the checked values have left the
        // page model by the time its properties are set.
        var saved = new ConfigurationService().Value;
        Assert.Equal((6144, 1600, 900), (saved.JavaMaxMemory, saved.WindowWidth, saved.WindowHeight));

        var account = services.GetRequiredService<AccountStore>().Add("Steve");
        var launcher = services.GetRequiredService<InstanceLauncher>();
        await Task.WhenAll(launcher.PlayAsync(plain, account), launcher.PlayAsync(tuned, account));

        // Line endings are normalised so the newline-joined argument patterns below match on any
        // platform.
        string Log(string key) => File.ReadAllText(Path.Combine(InstanceStore.BuildFolderOf(key), "logs", "latest.log")).ReplaceLineEndings("\n");
        Assert.Contains("-Xmx6144M\n", Log(plain));
        Assert.Contains("--width\n1600\n--height\n900\n", Log(plain));
        Assert.Contains("-Xmx1024M\n", Log(tuned));
        // Width comes from the override, while height, which the tuned instance leaves unset,
        // falls back to the global 900.
        Assert.Contains("--width\n1280\n--height\n900\n", Log(tuned));
    }
}
