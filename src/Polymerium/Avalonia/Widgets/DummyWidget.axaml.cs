/*
 * Defines a widget whose constructor only loads its paired XAML markup.
 */
using Avalonia.Markup.Xaml;

namespace Polymerium.Avalonia.Widgets;

public partial class DummyWidget : WidgetBase
{
    public DummyWidget()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
