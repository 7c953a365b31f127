// Stand-in for Huskui's SwitchContainer: shows the content of the case whose Value equals its
// Value, and nothing when no case does. Case values written as strings (and a string Value, such
// as a binding's fallback) are converted to TargetType first, enums by name; without TargetType
// values that are not equal still match when their texts are.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Metadata;

namespace Huskui.Avalonia.Controls;

public class SwitchContainer : Control
{
    public static readonly StyledProperty<object?> ValueProperty =
        AvaloniaProperty.Register<SwitchContainer, object?>(nameof(Value));

    public static readonly StyledProperty<Type?> TargetTypeProperty =
        AvaloniaProperty.Register<SwitchContainer, Type?>(nameof(TargetType));

    private readonly ContentPresenter _presenter = new();
    private SwitchCases _cases = [];

    public SwitchContainer()
    {
        LogicalChildren.Add(_presenter);
        VisualChildren.Add(_presenter);
        _cases.CollectionChanged += OnCasesChanged;
    }

    public object? Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public Type? TargetType
    {
        get => GetValue(TargetTypeProperty);
        set => SetValue(TargetTypeProperty, value);
    }

    [Content]
    public SwitchCases Cases
    {
        get => _cases;
        set
        {
            _cases.CollectionChanged -= OnCasesChanged;
            _cases = value;
            _cases.CollectionChanged += OnCasesChanged;
            Update();
        }
    }

    /// <summary>The case shown now, or null.</summary>
    private SwitchCase? _current;

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == ValueProperty || change.Property == TargetTypeProperty) Update();
    }

    private void OnCasesChanged(object? sender, NotifyCollectionChangedEventArgs e) => Update();

    private void Update()
    {
        var value = Normalize(Value);
        var match = _cases.FirstOrDefault(c => Matches(Normalize(c.Value), value));
        if (ReferenceEquals(match, _current) && ReferenceEquals(_presenter.Content, match?.Content)) return;
        _current = match;
        _presenter.Content = match?.Content;
    }

    private object? Normalize(object? value)
    {
        if (value is not string text || TargetType is not { } type) return value;
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.TryParse(type, text, true, out var parsed) ? parsed : text;
        try
        {
            var converter = TypeDescriptor.GetConverter(type);
            return converter.CanConvertFrom(typeof(string)) ? converter.ConvertFromInvariantString(text) : text;
        }
        catch (Exception)
        {
            return text;
        }
    }

    private static bool Matches(object? caseValue, object? value)
    {
        if (Equals(caseValue, value)) return true;
        if (caseValue is null || value is null) return false;
        return string.Equals(Convert.ToString(caseValue, CultureInfo.InvariantCulture),
                             Convert.ToString(value, CultureInfo.InvariantCulture),
                             StringComparison.Ordinal);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        _presenter.Measure(availableSize);
        return _presenter.DesiredSize;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        _presenter.Arrange(new Rect(finalSize));
        return finalSize;
    }
}
