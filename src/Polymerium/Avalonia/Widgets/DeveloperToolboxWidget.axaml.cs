using Avalonia.Markup.Xaml;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.Widgets;

public partial class DeveloperToolboxWidget
    : WidgetBase
{
    public DeveloperToolboxWidget()
    {
        // A widget is no control, so no InitializeComponent is generated for it: the XAML is loaded here.
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Generates OpenJarInJarScannerCommand, which the scanner button in the XAML binds to.
    /// </summary>
    [RelayCommand]
    private void OpenJarInJarScanner()
    {
        // Opens the scanner modal with this widget's context key, so the scan targets the current
        // instance.
        Context.Provider.GetRequiredService<OverlayService>().PopModal<JarInJarScannerWidgetModal>(Context.Key);
    }
}
