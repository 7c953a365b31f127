/*
 * Templated Avalonia control exposing two bindable commands, try and retry, as styled properties.
 * Its CLR wrappers read and write through the property system, so styles, templates and bindings
 * can set them.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Polymerium.Avalonia.Controls;

public partial class InstancePackageButton : TemplatedControl
{
    /// <summary>
    /// Registering with nameof ties each property's name to its wrapper, which bindings use to find
    /// it.
    /// </summary>
    public static readonly StyledProperty<ICommand?> TryCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(TryCommand));

    public static readonly StyledProperty<ICommand?> RetryCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(RetryCommand));

    public ICommand? RetryCommand
    {
        get => GetValue(RetryCommandProperty);
        set => SetValue(RetryCommandProperty, value);
    }

    public ICommand? TryCommand
    {
        get => GetValue(TryCommandProperty);
        set => SetValue(TryCommandProperty, value);
    }
}
