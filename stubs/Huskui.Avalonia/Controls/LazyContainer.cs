// Stand-in for Huskui's LazyContainer: given a lazily loaded source (LazyObject) it loads it once,
// shows a spinning ring meanwhile, then the result through SourceTemplate, or FaultContent when
// loading fails. Any other Source is shown through SourceTemplate as it is; null shows nothing.
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Huskui.Avalonia.Models;

namespace Huskui.Avalonia.Controls;

public class LazyContainer : TemplatedControl
{
    public static readonly StyledProperty<object?> SourceProperty =
        AvaloniaProperty.Register<LazyContainer, object?>(nameof(Source));

    public static readonly StyledProperty<IDataTemplate?> SourceTemplateProperty =
        AvaloniaProperty.Register<LazyContainer, IDataTemplate?>(nameof(SourceTemplate));

    public static readonly StyledProperty<object?> FaultContentProperty =
        AvaloniaProperty.Register<LazyContainer, object?>(nameof(FaultContent));

    private ContentPresenter? _presenter;
    private object? _result;
    private int _loading;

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

    public object? FaultContent
    {
        get => GetValue(FaultContentProperty);
        set => SetValue(FaultContentProperty, value);
    }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        _presenter = e.NameScope.Find<ContentPresenter>("PART_ResultPresenter");
        if (_presenter != null) _presenter.Content = _result;
    }

    protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
    {
        base.OnPropertyChanged(change);
        if (change.Property == SourceProperty) Load(change.NewValue);
    }

    private async void Load(object? source)
    {
        var ticket = ++_loading;
        if (source is not LazyObject lazy)
        {
            Show(source, faulted: false);
            return;
        }
        var task = lazy.LoadAsync();
        if (!task.IsCompleted)
        {
            Show(null, faulted: false);
            PseudoClasses.Set(":pending", true);
        }
        try
        {
            var value = await task;
            if (ticket == _loading) Show(value, faulted: false);
        }
        catch (Exception)
        {
            if (ticket == _loading) Show(null, faulted: true);
        }
    }

    private void Show(object? result, bool faulted)
    {
        _result = result;
        if (_presenter != null) _presenter.Content = result;
        PseudoClasses.Set(":pending", false);
        PseudoClasses.Set(":faulted", faulted);
        PseudoClasses.Set(":loaded", !faulted && result is not null);
    }

    protected override Type StyleKeyOverride => typeof(LazyContainer);
}
