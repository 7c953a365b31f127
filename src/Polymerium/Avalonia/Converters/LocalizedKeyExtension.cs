using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;

namespace Polymerium.Avalonia.Converters;

/// <summary>
/// {LocalizedKey {Binding X}}: shows the text of the key the binding gives, the value itself where
/// no such key exists, and FallbackValue where the binding gives nothing.
/// </summary>
public class LocalizedKeyExtension(BindingBase binding) : MarkupExtension
{
    public object? FallbackValue { get; set; }

    /// <summary>Turns the bound value into the text shown.</summary>
    protected virtual IValueConverter Converter => KeyToText;

    public override object ProvideValue(IServiceProvider serviceProvider) =>
        binding switch
        {
            Binding plain => With(plain),
            CompiledBinding compiled => With(compiled),
            _ => binding
        };

    private BindingBase With(Binding plain)
    {
        plain.Converter = Converter;
        plain.FallbackValue = plain.TargetNullValue = FallbackValue ?? AvaloniaProperty.UnsetValue;
        return plain;
    }

    private BindingBase With(CompiledBinding compiled)
    {
        compiled.Converter = Converter;
        compiled.FallbackValue = compiled.TargetNullValue = FallbackValue ?? AvaloniaProperty.UnsetValue;
        return compiled;
    }

    private static readonly IValueConverter KeyToText = new FuncValueConverter<object?, string?>(value =>
        value?.ToString() is { } key ? LanguageManager.Instance.GetObservable(key)?.Current() ?? key : null);
}
