using Avalonia;
using Avalonia.Interactivity;
using Avalonia.Platform.Storage;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.Dialogs;

/// <summary>Asks the file a recipe is exported to, typed or picked; a path is needed to confirm.</summary>
public partial class RecipeExporterDialog : Dialog
{
    public static readonly StyledProperty<string?> PathProperty =
        AvaloniaProperty.Register<RecipeExporterDialog, string?>(nameof(Path));

    public RecipeExporterDialog(string key, string name, int itemCount)
    {
        (Key, RecipeName, ItemCount) = (key, name, itemCount);
        InitializeComponent();
        DataContext = this;
    }

    public string Key { get; }
    public string RecipeName { get; }
    public int ItemCount { get; }

    public string? Path
    {
        get => GetValue(PathProperty);
        set => SetValue(PathProperty, value);
    }

    protected override bool ValidateResult(object result) => !string.IsNullOrWhiteSpace(Path);

    private async void Browse_OnClick(object? sender, RoutedEventArgs e)
    {
        if (GetTopLevel(this) is not { } top) return;
        var file = await top.StorageProvider.SaveFilePickerAsync(new FilePickerSaveOptions
        {
            Title = LanguageManager.Instance.RecipeExporterDialog_Title.Current(),
            SuggestedFileName = Key + ".json",
            DefaultExtension = "json",
            FileTypeChoices = [RecipeActions.RecipeFile]
        });
        if (file?.TryGetLocalPath() is { } path) Path = path;
    }
}
