// Stand-in for Huskui's XAML namespace URIs as far as the converters are concerned: views that
// import Huskui by URI reach its converters through that prefix.
using Avalonia.Metadata;

[assembly: XmlnsDefinition("https://github.com/huskui-avalonia", "Huskui.Avalonia.Converters")]
