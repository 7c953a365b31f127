// Stand-in for Huskui's StaticResourceBinding: {StaticResourceBinding Key, Converter=...} looks the
// resource up once, like StaticResource, and hands it to the target through a binding so that a
// converter can reshape it (for instance keep only the top corners of a corner radius).
using System;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace Huskui.Avalonia.MarkupExtensions;

public class StaticResourceBinding : MarkupExtension
{
    public StaticResourceBinding() { }

    public StaticResourceBinding(object resourceKey) => ResourceKey = resourceKey;

    public object? ResourceKey { get; set; }

    public IValueConverter? Converter { get; set; }

    public object? ConverterParameter { get; set; }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        var key = ResourceKey ?? throw new InvalidOperationException("StaticResourceBinding needs a resource key.");
        var resource = new StaticResourceExtension(key).ProvideValue(serviceProvider);
        return new Binding
        {
            Source = resource,
            Mode = BindingMode.OneTime,
            Converter = Converter,
            ConverterParameter = ConverterParameter
        };
    }
}
