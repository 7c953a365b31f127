/*
 * Defines an items control that carries an icon symbol, a title and a summary as Avalonia styled
 * properties, so templates and callers can bind and style them like built-in properties.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Controls;

public partial class SettingsEntry : ItemsControl
{
    public static readonly StyledProperty<Symbol> IconProperty;
    public static readonly StyledProperty<string> TitleProperty;
    public static readonly StyledProperty<string> SummaryProperty;

    public Symbol Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Summary
    {
        get => GetValue(SummaryProperty);
        set => SetValue(SummaryProperty, value);
    }

    /// <summary>
    /// Registers the three properties once per type. None is given a default, so Icon starts at the
    /// Symbol enum's default value and Title and Summary start as null.
    /// </summary>
    static SettingsEntry()
    {
        IconProperty = AvaloniaProperty.Register<SettingsEntry, Symbol>(nameof(Icon));
        TitleProperty = AvaloniaProperty.Register<SettingsEntry, string>(nameof(Title));
        SummaryProperty = AvaloniaProperty.Register<SettingsEntry, string>(nameof(Summary));
    }
}
