// Stand-in for Huskui's Frame: shows one page at a time, creates the page of each navigation
// through PageActivator and keeps the pages before it for going back.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;

namespace Huskui.Avalonia.Controls;

public class Frame : ContentControl
{
    public static readonly DirectProperty<Frame, bool> CanGoBackProperty =
        AvaloniaProperty.RegisterDirect<Frame, bool>(nameof(CanGoBack), o => o.CanGoBack);

    private readonly Stack<object?> _history = new();
    private readonly RelayCommand _goBackCommand;

    public Frame() => _goBackCommand = new RelayCommand(GoBack, () => CanGoBack);

    /// <summary>
    /// Creates the content for a page type and its parameter; by default the page's parameterless
    /// constructor, with the parameter as its DataContext.
    /// </summary>
    public Func<Type, object?, object> PageActivator { get; set; } = (page, parameter) =>
    {
        var created = (Control)Activator.CreateInstance(page)!;
        if (parameter != null) created.DataContext = parameter;
        return created;
    };

    public bool CanGoBack => _history.Count > 0;

    public ICommand GoBackCommand => _goBackCommand;

    public void Navigate(Type page, object? parameter = null)
    {
        var next = PageActivator(page, parameter);
        var could = CanGoBack;
        if (Content != null) _history.Push(Content);
        Show(next, could);
        if (next is Page shown) _ = shown.OnNavigatedToAsync(new NavigationEventArgs(parameter));
    }

    public void GoBack()
    {
        if (_history.Count > 0) Show(_history.Pop(), true);
    }

    private void Show(object? content, bool couldGoBack)
    {
        Content = content;
        RaisePropertyChanged(CanGoBackProperty, couldGoBack, CanGoBack);
        _goBackCommand.NotifyCanExecuteChanged();
    }

    protected override Type StyleKeyOverride => typeof(Frame);
}
