using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Polymerium.App.Models;

namespace Polymerium.Avalonia.Widgets;

/// <summary>
/// Placeholder widget; its Full and Slim templates show the same text.
/// </summary>
public class DummyWidget : WidgetBase
{
    public DummyWidget()
    {
        // Loads DummyWidget.axaml, which sets Title and both templates.
        AvaloniaXamlLoader.Load(this);
    }
}
