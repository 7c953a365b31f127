using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Dialogs;

/// <summary>Asks the name and version a modpack is exported under and the file it is written to.</summary>
public partial class ModpackExporterDialog : Dialog
{
    public ModpackExporterDialog()
    {
        InitializeComponent();
        DataContext = Result = Model;
    }

    public ModpackExportModel Model { get; } = new();

    protected override bool ValidateResult(object result) =>
        !string.IsNullOrWhiteSpace(Model.Name) && !string.IsNullOrWhiteSpace(Model.Path);

    private async void Browse_OnClick(object? sender, RoutedEventArgs e)
    {
        if (GetTopLevel(this) is not { } top) return;
        var file = await top.StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
        {
            Title = LanguageManager.Instance.ModpackExporterDialog_Title.Current(),
            SuggestedFileName = $"{Model.Name}-{Model.Version}.zip",
            DefaultExtension = "zip",
            FileTypeChoices = [NewInstanceDialog.ZipArchive]
        });
        if (file?.TryGetLocalPath() is { } path) Model.Path = path;
    }
}

public partial class ModpackExportModel : ObservableObject
{
    [ObservableProperty]
    public partial string Name { get; set; } = string.Empty;

    [ObservableProperty]
    public partial string Version { get; set; } = "1.0.0";

    [ObservableProperty]
    public partial string Path { get; set; } = string.Empty;
}
