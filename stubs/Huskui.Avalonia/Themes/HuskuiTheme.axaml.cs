// Stand-in for Huskui's theme: Avalonia's Fluent theme with the resources, control themes and
// style classes that the program's views name.
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace Huskui.Avalonia;

public class HuskuiTheme : Styles
{
    public HuskuiTheme() => AvaloniaXamlLoader.Load(this);
}
