// Stand-in for Huskui's NavigationEventArgs: what a page learns when a Frame has navigated to it
// (the parameter of the navigation).
using System;

namespace Huskui.Avalonia.Controls;

public class NavigationEventArgs(object? parameter) : EventArgs
{
    public object? Parameter { get; } = parameter;
}
