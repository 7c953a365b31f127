using System;
using System.Diagnostics;
using System.IO;
using CommunityToolkit.Mvvm.Messaging;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Hands a downloaded release package to the installer, which is outside the program: the stand-in
/// built beside this one, or the program <see cref="InstallerVariable" /> names. The installer is
/// started with the package's path, then an <see cref="UpdateInstallerStartedMessage" /> asks the
/// program to close so that the installer can replace it.
/// </summary>
public static class UpdateInstaller
{
    /// <summary>Names the installer's program (an executable, or a .dll the dotnet host runs).</summary>
    public const string InstallerVariable = "INSTALLER_STANDIN_PATH";

    public static string InstallerPath =>
        Environment.GetEnvironmentVariable(InstallerVariable) is { Length: > 0 } path
            ? path
            : Path.Combine(AppContext.BaseDirectory, "InstallerStandIn.dll");

    public static void Start(string package)
    {
        var info = InstanceLauncher.StartInfoOf(InstallerPath);
        info.ArgumentList.Add(package);
        WeakReferenceMessenger.Default.Send(new UpdateInstallerStartedMessage(Process.Start(info)!));
    }
}

/// <summary>The installer is running; the program closes.</summary>
public record UpdateInstallerStartedMessage(Process Installer);
