using System;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace Polymerium.Avalonia.Converters;

/// <summary>
/// {LocalizedEnum {Binding X}}: shows an enum value by the text of its key, TypeName_Member
/// (ResourceKind_Mod) or else Enum_Member (Enum_On), the member name where neither exists, and
/// FallbackValue where the binding gives nothing.
/// </summary>
public class LocalizedEnumExtension(BindingBase binding) : LocalizedKeyExtension(binding)
{
    protected override IValueConverter Converter => EnumToText;

    private static readonly IValueConverter EnumToText = new FuncValueConverter<object?, string?>(value =>
        value switch
        {
            null => null,
            Enum member => Text($"{member.GetType().Name}_{member}") ?? Text($"Enum_{member}") ?? member.ToString(),
            _ => value.ToString()
        });

    private static string? Text(string key) => LanguageManager.Instance.GetObservable(key)?.Current();
}
