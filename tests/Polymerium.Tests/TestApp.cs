using Avalonia;
using Avalonia.Headless;
using Polymerium.Avalonia;

[assembly: AvaloniaTestApplication(typeof(Polymerium.Tests.TestApp))]

namespace Polymerium.Tests;

public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}
