using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input.Platform;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.Input;

namespace Polymerium.Avalonia.Models;

/// <summary>Commands any view can bind without a model of its own: they act through the main window.</summary>
public static class InternalCommands
{
    /// <summary>Puts the parameter's text on the clipboard.</summary>
    public static ICommand CopyToClipboardCommand { get; } = new AsyncRelayCommand<object?>(async text =>
    {
        if (text?.ToString() is { Length: > 0 } value && Window?.Clipboard is { } clipboard)
            await clipboard.SetTextAsync(value);
    });

    /// <summary>Opens the parameter (a Uri or an absolute address) in the system's browser.</summary>
    public static ICommand OpenUriCommand { get; } = new AsyncRelayCommand<object?>(async target =>
    {
        var uri = target as Uri ?? (Uri.TryCreate(target?.ToString(), UriKind.Absolute, out var parsed) ? parsed : null);
        if (uri is { IsAbsoluteUri: true } && Window is { } window)
            await window.Launcher.LaunchUriAsync(uri);
    });

    /// <summary>Opens the parameter's folder (a folder path, or a file's path for the folder holding it) in the system's file manager.</summary>
    public static ICommand OpenFolderCommand { get; } = new AsyncRelayCommand<object?>(async target =>
    {
        var path = target?.ToString();
        var folder = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
        if (Directory.Exists(folder) && Window is { } window)
            await window.Launcher.LaunchDirectoryInfoAsync(new DirectoryInfo(folder));
    });

    /// <summary>The window in front, else the first one.</summary>
    private static TopLevel? Window =>
        Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop
            ? desktop.Windows.FirstOrDefault(x => x.IsActive) ?? desktop.MainWindow ?? desktop.Windows.FirstOrDefault()
            : null;
}
