using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TextBox = Avalonia.Controls.TextBox;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// The global launch settings that an instance's overrides fall back on: the Java home, maximum
/// memory, additional arguments and the game window's initial size, each kept in settings.json as
/// soon as it changes. A memory or size that is no positive whole number keeps the saved one.
/// </summary>
public partial class SettingsPageModel : ObservableObject
{
    private readonly ConfigurationService _configuration;
    private readonly OverlayService _overlay;
    private readonly bool _loaded;

    public SettingsPageModel(ConfigurationService configuration, OverlayService overlay)
    {
        (_configuration, _overlay) = (configuration, overlay);
        var settings = configuration.Value;
        JavaHome = settings.JavaHome;
        JavaMaxMemory = settings.JavaMaxMemory;
        JavaAdditionalArguments = settings.JavaAdditionalArguments;
        WindowWidth = settings.WindowWidth.ToString();
        WindowHeight = settings.WindowHeight.ToString();
        _loaded = true;
    }

    [ObservableProperty]
    public partial string? JavaHome { get; set; }

    [ObservableProperty]
    public partial decimal? JavaMaxMemory { get; set; }

    [ObservableProperty]
    public partial string? JavaAdditionalArguments { get; set; }

    [ObservableProperty]
    public partial string? WindowWidth { get; set; }

    [ObservableProperty]
    public partial string? WindowHeight { get; set; }

    partial void OnJavaHomeChanged(string? value) => Change(s => s.JavaHome = Text(value));

    partial void OnJavaMaxMemoryChanged(decimal? value)
    {
        if (value is > 0 and <= int.MaxValue) Change(s => s.JavaMaxMemory = (int)value.Value);
    }

    partial void OnJavaAdditionalArgumentsChanged(string? value) => Change(s => s.JavaAdditionalArguments = Text(value));

    partial void OnWindowWidthChanged(string? value)
    {
        if (Size(value) is { } width) Change(s => s.WindowWidth = width);
    }

    partial void OnWindowHeightChanged(string? value)
    {
        if (Size(value) is { } height) Change(s => s.WindowHeight = height);
    }

    private static string? Text(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    private static int? Size(string? value) => int.TryParse(value?.Trim(), out var size) && size > 0 ? size : null;

    private void Change(Action<ConfigurationService.Configuration> change)
    {
        if (!_loaded) return;
        change(_configuration.Value);
        _configuration.Save();
    }

    /// <summary>Lists the Java runtimes found on this machine and takes the one picked as the Java home.</summary>
    [RelayCommand]
    private async Task DetectJavaHome() => JavaHome = await RuntimePickerDialogModel.PickHomeAsync(_overlay) ?? JavaHome;

    /// <summary>Takes the Java home of a java executable the user picks (the folder above its bin folder).</summary>
    [RelayCommand]
    private async Task BrowseJavaHome(TextBox? box) => JavaHome = await RuntimePickerDialogModel.BrowseHomeAsync(box) ?? JavaHome;
}
