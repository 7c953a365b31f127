// Stand-in for Irihi.Lingua's markup extension: {Translate Key} gives a binding to the key's text
// that follows every culture change; an unknown key shows the key itself.
using System;
using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Metadata;

[assembly: XmlnsDefinition("https://github.com/irihitech/Lingua", "Irihi.Lingua.Extensions")]
[assembly: XmlnsDefinition("https://irihi.tech/lingua", "Irihi.Lingua.Extensions")]
[assembly: XmlnsDefinition("https://aka.ms/Irihi.Lingua", "Irihi.Lingua.Extensions")]

namespace Irihi.Lingua.Extensions;

public class TranslateExtension : MarkupExtension
{
    public TranslateExtension() { }

    public TranslateExtension(string key) => Key = key;

    public string Key { get; set; } = string.Empty;

    public override object ProvideValue(IServiceProvider serviceProvider) =>
        LinguaManagerAttribute.Current?.GetObservable(Key) is { } text ? text.ToBinding() : Key;
}
