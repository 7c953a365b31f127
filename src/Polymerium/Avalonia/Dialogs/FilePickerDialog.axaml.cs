using System;
using System.IO;
using System.Linq;
using Avalonia;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Dialogs;

/// <summary>
/// Asks for an existing file of one type, typed or picked; a path that names no such file is
/// refused with a warning.
/// </summary>
public partial class FilePickerDialog : Dialog
{
    public static readonly StyledProperty<string?> PathProperty =
        AvaloniaProperty.Register<FilePickerDialog, string?>(nameof(Path));

    public static readonly StyledProperty<bool> IsAlertedProperty =
        AvaloniaProperty.Register<FilePickerDialog, bool>(nameof(IsAlerted));

    private readonly FilePickerFileType _type;

    public FilePickerDialog(FilePickerFileType type)
    {
        _type = type;
        InitializeComponent();
        DataContext = this;
    }

    public string? Path
    {
        get => GetValue(PathProperty);
        set => SetValue(PathProperty, value);
    }

    /// <summary>The path given last was refused.</summary>
    public bool IsAlerted
    {
        get => GetValue(IsAlertedProperty);
        private set => SetValue(IsAlertedProperty, value);
    }

    protected override bool ValidateResult(object result)
    {
        IsAlerted = !File.Exists(Path) || !Matches(Path);
        return !IsAlerted;
    }

    private bool Matches(string path) =>
        _type.Patterns is not { } patterns ||
        patterns.Any(p => p == "*" || path.EndsWith(p.TrimStart('*'), StringComparison.OrdinalIgnoreCase));

    private async void Browse_OnClick(object? sender, RoutedEventArgs e)
    {
        if (GetTopLevel(this) is not { } top) return;
        var files = await top.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = LanguageManager.Instance.FilePickerDialog_Title.Current(),
            FileTypeFilter = [_type]
        });
        if (files.Count > 0 && files[0].TryGetLocalPath() is { } path) Path = path;
    }
}
