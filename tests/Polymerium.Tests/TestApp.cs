using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Headless;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Services;
using RepositoryServer;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(Polymerium.Tests.TestApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Polymerium.Tests;

public static class TestApp
{
    /// <summary>Every run starts with an empty data folder of its own.</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void UseFreshDataFolder() =>
        Environment.SetEnvironmentVariable(Program.DataFolderVariable, Directory.CreateTempSubdirectory().FullName);

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<Polymerium.Avalonia.App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    /// <summary>A loopback port that nothing listens on.</summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/// <summary>
/// The program's App for the tests: inside Polymerium.Tests the bare name App would find the
/// namespace Polymerium.App before the class Polymerium.Avalonia.App.
/// </summary>
internal static class App
{
    public static IServiceProvider BuildServices() => Polymerium.Avalonia.App.BuildServices();
}

/// <summary>Each test runs in an empty data folder of its own.</summary>
public abstract class FreshDataFolderTests : IDisposable
{
    private readonly string? _previous = Environment.GetEnvironmentVariable(Program.DataFolderVariable);

    protected FreshDataFolderTests() =>
        Environment.SetEnvironmentVariable(Program.DataFolderVariable, Directory.CreateTempSubdirectory().FullName);

    public virtual void Dispose() => Environment.SetEnvironmentVariable(Program.DataFolderVariable, _previous);
}

/// <summary>Each test also has the stand-in repository server on a free loopback port, which the program's client reaches.</summary>
public abstract class StandInServerTests : FreshDataFolderTests, IAsyncLifetime
{
    private readonly string? _address = Environment.GetEnvironmentVariable(RepositoryClient.BaseAddressVariable);
    private Server _server = null!;

    public ValueTask InitializeAsync()
    {
        _server = Server.Start(TestApp.FreePort(), Server.DefaultDataFolder);
        Environment.SetEnvironmentVariable(RepositoryClient.BaseAddressVariable, _server.BaseAddress.ToString());
        return ValueTask.CompletedTask;
    }

    public async ValueTask DisposeAsync()
    {
        Environment.SetEnvironmentVariable(RepositoryClient.BaseAddressVariable, _address);
        Dispose();
        await _server.DisposeAsync();
    }
}
