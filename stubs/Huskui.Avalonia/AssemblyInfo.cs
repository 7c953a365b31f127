// Stand-in for Huskui's XAML namespace URIs: views that import the library by either URI reach its
// controls, models, markup extensions and primitives (and, by the second URI, its converters).
using Avalonia.Metadata;

[assembly: XmlnsDefinition("https://github.com/huskui-avalonia", "Huskui.Avalonia")]
[assembly: XmlnsDefinition("https://github.com/huskui-avalonia", "Huskui.Avalonia.Controls")]
[assembly: XmlnsDefinition("https://github.com/huskui-avalonia", "Huskui.Avalonia.Models")]
[assembly: XmlnsDefinition("https://github.com/huskui-avalonia", "Huskui.Avalonia.MarkupExtensions")]
[assembly: XmlnsDefinition("https://github.com/huskui-avalonia", "Huskui.Avalonia.Primitives")]
[assembly: XmlnsDefinition("https://github.com/TrilliaXX/Huskui.Avalonia", "Huskui.Avalonia")]
[assembly: XmlnsDefinition("https://github.com/TrilliaXX/Huskui.Avalonia", "Huskui.Avalonia.Controls")]
[assembly: XmlnsDefinition("https://github.com/TrilliaXX/Huskui.Avalonia", "Huskui.Avalonia.Converters")]
[assembly: XmlnsDefinition("https://github.com/TrilliaXX/Huskui.Avalonia", "Huskui.Avalonia.Models")]
[assembly: XmlnsDefinition("https://github.com/TrilliaXX/Huskui.Avalonia", "Huskui.Avalonia.MarkupExtensions")]
[assembly: XmlnsDefinition("https://github.com/TrilliaXX/Huskui.Avalonia", "Huskui.Avalonia.Primitives")]
