using System;
using Avalonia;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;

namespace Polymerium.Avalonia.Converters;

/// <summary>
/// {LocalizedEnum {Binding X}}: shows an enum value by the text of its key, TypeName_Member
/// (ResourceKind_Mod) or else Enum_Member (Enum_On), the member name where neither exists, and
/// FallbackValue where the binding gives nothing.
/// </summary>
public class LocalizedEnumExtension(BindingBase binding) : MarkupExtension
{
    public object? FallbackValue { get; set; }

    public override object ProvideValue(IServiceProvider serviceProvider) =>
        binding switch
        {
            Binding plain => With(plain),
            CompiledBinding compiled => With(compiled),
            _ => binding
        };

    private BindingBase With(Binding plain)
    {
        plain.Converter = EnumToText;
        plain.FallbackValue = plain.TargetNullValue = FallbackValue ?? AvaloniaProperty.UnsetValue;
        return plain;
    }

    private BindingBase With(CompiledBinding compiled)
    {
        compiled.Converter = EnumToText;
        compiled.FallbackValue = compiled.TargetNullValue = FallbackValue ?? AvaloniaProperty.UnsetValue;
        return compiled;
    }

    private static readonly IValueConverter EnumToText = new FuncValueConverter<object?, string?>(value =>
        value switch
        {
            null => null,
            Enum member => Text($"{member.GetType().Name}_{member}") ?? Text($"Enum_{member}") ?? member.ToString(),
            _ => value.ToString()
        });

    private static string? Text(string key) => LanguageManager.Instance.GetObservable(key)?.Current();
}
