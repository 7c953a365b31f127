using System;
using System.Linq;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;

namespace Polymerium.Avalonia.Converters;

/// <summary>
/// {LocalizedFallback {Binding X}, Fallback={Translate Key}}: shows the bound value, and the fallback
/// (a text or a binding to one, such as a translation that follows the language) where the value is
/// null or empty.
/// </summary>
public class LocalizedFallbackExtension(BindingBase binding) : MarkupExtension
{
    public object? Fallback { get; set; }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        var fallback = Fallback as BindingBase ?? new Binding { Source = Fallback ?? string.Empty };
        return new MultiBinding { Bindings = [binding, fallback], Converter = FirstNonEmpty };
    }

    private static readonly IMultiValueConverter FirstNonEmpty = new FuncMultiValueConverter<object?, string?>(values =>
        values.Select(x => x?.ToString()).FirstOrDefault(x => !string.IsNullOrEmpty(x)));
}
