using System;

namespace Polymerium.Avalonia.ViewModels;

/// <summary>
/// What ExceptionPage shows of a page that failed to load.
/// </summary>
public class ExceptionViewModel(Exception exception)
{
    public string Message { get; } = exception.Message;

    public string StackTrace { get; } = exception.ToString();
}
