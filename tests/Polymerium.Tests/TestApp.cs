using Avalonia;
using Avalonia.Headless;
using Polymerium.Avalonia;

[assembly: AvaloniaTestApplication(typeof(Polymerium.Tests.TestApp))]
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Polymerium.Tests;

public static class TestApp
{
    /// <summary>Every run starts with an empty data folder of its own.</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void UseFreshDataFolder() =>
        System.Environment.SetEnvironmentVariable(Program.DataFolderVariable, System.IO.Directory.CreateTempSubdirectory().FullName);

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}
