/*
 * Builds small Avalonia controls in code, each binding to the data context it is given and styling
 * itself from application resources when they are present. The shared lookup returns null when
 * there is no current application or the key is missing, so each style setting is skipped unless
 * the resource has the expected type.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// Small templates of package and entry cards, built per item by the compiled templates that name
/// them (each takes the template's service provider, as a compiled builder does).
/// </summary>
internal static class InstancePackageButtonParts
{
    private static object? FindResource(string key) =>
        Application.Current?.TryFindResource(key, out var value) == true ? value : null;

    public static Control BuildLabelTag(IServiceProvider services)
    {
        var text = new TextBlock();
        // An empty Binding binds to the whole data context, so the tag shows the item itself as
        // text.
        text.Bind(TextBlock.TextProperty, new Binding());
        return new Tag { Content = text };
    }

    public static Control BuildHorizontalPanel(IServiceProvider services) =>
        new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4 };

    public static Control BuildVersionText(IServiceProvider services)
    {
        var text = new TextBlock();
        if (FindResource("ControlStrongFontWeight") is FontWeight weight)
            text.FontWeight = weight;
        // The fallback shows the word Version when the binding cannot produce a value.
        text.Bind(TextBlock.TextProperty, new Binding("Version") { FallbackValue = "Version" });
        return text;
    }

    public static Control BuildAutoVersionTag(IServiceProvider services)
    {
        var text = new TextBlock();
        var translated = new TranslateExtension(LanguageManager.Keys.InstancePackageButton_AutoVersionTagText)
            .ProvideValue(services);
        // The translation may come back as a binding, which keeps the text updating, or as a plain
        // value; anything that is not a string leaves Text null.
        if (translated is BindingBase binding)
            text.Bind(TextBlock.TextProperty, binding);
        else
            text.Text = translated as string;

        var icon = new SymbolIcon { VerticalAlignment = VerticalAlignment.Center, Symbol = Symbol.Info };
        if (FindResource("SmallFontSize") is double size)
            icon.FontSize = size;

        var tag = new Tag
        {
            Content = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4,
                Children = { text, icon }
            }
        };
        tag.Classes.Add("Primary");
        tag.Classes.Add("Small");
        return tag;
    }
}
