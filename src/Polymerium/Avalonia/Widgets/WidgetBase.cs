using System;
using Avalonia;
using Avalonia.Controls.Templates;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Widgets;

/// <summary>What a widget works on: the container's services and the instance's key.</summary>
public record WidgetContext(IServiceProvider Provider, string Key);

/// <summary>
/// A tool of an instance, shown as a card on InstanceWidgetsPage (FullTemplate) and, once pinned,
/// on InstanceHomePage (SlimTemplate). Each template renders the widget itself.
/// </summary>
public abstract class WidgetBase : AvaloniaObject
{
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<WidgetBase, string>(nameof(Title), string.Empty);

    public static readonly StyledProperty<Symbol> IconProperty =
        AvaloniaProperty.Register<WidgetBase, Symbol>(nameof(Icon), Symbol.Apps);

    public static readonly StyledProperty<bool> IsPinnedProperty =
        AvaloniaProperty.Register<WidgetBase, bool>(nameof(IsPinned));

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public Symbol Icon
    {
        get => GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public bool IsPinned
    {
        get => GetValue(IsPinnedProperty);
        set => SetValue(IsPinnedProperty, value);
    }

    public IDataTemplate? FullTemplate { get; set; }

    /// <summary>The compact view for the home page; a widget without one cannot be pinned.</summary>
    public IDataTemplate? SlimTemplate { get; set; }

    public WidgetContext Context { get; set; } = null!;

    /// <summary>The widgets every instance has, in the order they are shown.</summary>
    public static WidgetBase[] CreateAll(WidgetContext context) =>
        [new DeveloperToolboxWidget { Context = context }, new DummyWidget { Context = context }];
}
