using System;
using System.Reflection;
using Avalonia.Controls;
using Huskui.Avalonia.Controls;
using Page = Huskui.Avalonia.Controls.Page;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.ViewModels;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Moves the main window's Frame between pages: creates each page with its model from the
/// container, hands the navigation parameter to the model, shows ExceptionPage where a page fails
/// to load and PageNotReachedPage where there is no such page.
/// </summary>
public class NavigationService(IServiceProvider provider)
{
    private Frame? _frame;

    public void SetHandler(Frame frame)
    {
        _frame = frame;
        frame.PageActivator = CreatePage;
    }

    /// <summary>Navigates to a page of Polymerium.Avalonia.Pages by its class name.</summary>
    public void Navigate(string page, object? parameter = null)
    {
        if (typeof(App).Assembly.GetType($"{typeof(ExceptionPage).Namespace}.{page}") is { } type)
            Navigate(type, parameter);
        else
            Navigate(typeof(PageNotReachedPage), page);
    }

    public void Navigate(Type page, object? parameter = null) => _frame?.Navigate(page, parameter);

    /// <summary>
    /// Goes back through the Frame's history to the nearest page of the type; where none is left, navigates
    /// to a new one. Returns whether such a page was found behind the current one.
    /// </summary>
    public bool TryBackTo(Type page)
    {
        if (_frame is null) return false;
        while (_frame.CanGoBack)
        {
            _frame.GoBack();
            if (_frame.Content?.GetType() == page) return true;
        }
        Navigate(page);
        return false;
    }

    public object CreatePage(Type page, object? parameter)
    {
        if (page == typeof(PageNotReachedPage) || !typeof(Page).IsAssignableFrom(page) || page.IsAbstract)
            return new PageNotReachedPage { DataContext = new { Message = parameter as string ?? page.Name } };
        try
        {
            var view = (Control)ActivatorUtilities.CreateInstance(provider, page);
            var model = ModelTypeOf(page);
            if (model != null)
                view.DataContext = parameter is null
                    ? ActivatorUtilities.CreateInstance(provider, model)
                    : ActivatorUtilities.CreateInstance(provider, model, parameter);
            return view;
        }
        catch (Exception ex)
        {
            return new ExceptionPage { DataContext = new ExceptionViewModel(ex is TargetInvocationException { InnerException: { } inner } ? inner : ex) };
        }
    }

    /// <summary>
    /// XPage's model is PageModels.XPageModel, else ViewModels.XViewModel.
    /// </summary>
    private static Type? ModelTypeOf(Type page)
    {
        var root = typeof(App).Namespace;
        return page.Assembly.GetType($"{root}.PageModels.{page.Name}Model")
               ?? page.Assembly.GetType($"{root}.ViewModels.{page.Name[..^"Page".Length]}ViewModel");
    }
}
