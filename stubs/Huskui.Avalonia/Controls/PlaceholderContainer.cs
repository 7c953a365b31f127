// Stand-in for Huskui's PlaceholderContainer: while Source is null it shows Placeholder (or, when
// no Placeholder is given, its own Content); once Source has a value it shows Source through
// SourceTemplate instead.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;

namespace Huskui.Avalonia.Controls;

public class PlaceholderContainer : ContentControl
{
    public static readonly StyledProperty<object?> SourceProperty =
        AvaloniaProperty.Register<PlaceholderContainer, object?>(nameof(Source));

    public static readonly StyledProperty<IDataTemplate?> SourceTemplateProperty =
        AvaloniaProperty.Register<PlaceholderContainer, IDataTemplate?>(nameof(SourceTemplate));

    public static readonly StyledProperty<object?> PlaceholderProperty =
        AvaloniaProperty.Register<PlaceholderContainer, object?>(nameof(Placeholder));

    public PlaceholderContainer() => UpdatePseudoClasses();

    public object? Source
    {
        get => GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public IDataTemplate? SourceTemplate
    {
        get => GetValue(SourceTemplateProperty);
        set => SetValue(SourceTemplateProperty, value);
    }

    public object? Placeholder
    {
        get => GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == SourceProperty || change.Property == PlaceholderProperty) UpdatePseudoClasses();
    }

    private void UpdatePseudoClasses()
    {
        PseudoClasses.Set(":source", Source is not null);
        PseudoClasses.Set(":placeholder", Placeholder is not null);
    }

    protected override Type StyleKeyOverride => typeof(PlaceholderContainer);
}
