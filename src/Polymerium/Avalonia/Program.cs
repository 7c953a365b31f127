/*
 * Starts the Avalonia desktop app and exposes the assembly's name, version and release-date
 * metadata, plus a data folder location that an environment variable can override.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Avalonia;

namespace Polymerium.Avalonia;

public static class Program
{
    /// <summary>
    /// Names the folder that holds settings, accounts, instances and caches, in place of the
    /// user's application-data folder.
    /// </summary>
    public const string DataFolderVariable = "APP_DATA_FOLDER";

    public static readonly string Brand = typeof(Program).Assembly.GetName().Name!;

    public static readonly string Version =
        typeof(Program).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()!.InformationalVersion;

    /// <summary>
    /// Type initialization fails if no AssemblyMetadata entry has the key ReleaseDate, because
    /// First throws when nothing matches.
    /// </summary>
    public static readonly string ReleaseDate = typeof(Program).Assembly
        .GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == nameof(ReleaseDate)).Value!;

    /// <summary>
    /// This is evaluated on each access, so a changed variable takes effect. An unset or empty
    /// variable falls back to the application-data folder joined with Brand.
    /// </summary>
    public static string DataFolder =>
        Environment.GetEnvironmentVariable(DataFolderVariable) is { Length: > 0 } folder
            ? folder
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Brand);

    [STAThread]
    public static void Main(string[] args) => BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UsePlatformDetect().WithInterFont().LogToTrace();
}
