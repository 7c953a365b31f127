using System.Collections.ObjectModel;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Dialogs;

/// <summary>
/// Asks what a new instance is made of: a name, a game version and a loader, or a modpack archive
/// to import (its name then is optional).
/// </summary>
public partial class NewInstanceDialog : Dialog
{
    public static FilePickerFileType ZipArchive =>
        new(LanguageManager.Instance.Shared_ZipArchiveFileTypeText.Current()) { Patterns = ["*.zip"] };

    public NewInstanceDialog()
    {
        InitializeComponent();
        DataContext = Result = Model;
    }

    public NewInstanceModel Model { get; } = new();

    protected override bool ValidateResult(object result) =>
        !string.IsNullOrWhiteSpace(Model.ModpackPath) || !string.IsNullOrWhiteSpace(Model.Version);

    private async void Browse_OnClick(object? sender, RoutedEventArgs e)
    {
        if (GetTopLevel(this) is not { } top) return;
        var files = await top.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            Title = LanguageManager.Instance.NewInstancePage_RequestFileTitle.Current(),
            FileTypeFilter = [ZipArchive]
        });
        if (files.Count > 0 && files[0].TryGetLocalPath() is { } path) Model.ModpackPath = path;
    }
}

public partial class NewInstanceModel : ObservableObject
{
    public NewInstanceModel() => Loaders.Add(Loader!);

    /// <summary>The game versions the repositories know of, newest first.</summary>
    public ObservableCollection<string> Versions { get; } = [];

    /// <summary>The unmodified game first, then the loaders the repositories know of.</summary>
    public ObservableCollection<LoaderBasicModel> Loaders { get; } = [];

    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;

    [ObservableProperty]
    public partial string? Version { get; set; }

    [ObservableProperty]
    public partial LoaderBasicModel? Loader { get; set; } =
        new(string.Empty, LanguageManager.Instance.LoaderEditorDialog_NoLoaderText.Current());

    [ObservableProperty]
    public partial string? ModpackPath { get; set; }
}
