using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace Polymerium.Avalonia.Controls;

public partial class InstancePackageButton : TemplatedControl
{
    /// <summary>
    /// Styled properties so that templates and styles can bind these commands; a null value leaves
    /// the bound button without a command.
    /// </summary>
    public static readonly StyledProperty<ICommand?> TryCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(TryCommand));

    public static readonly StyledProperty<ICommand?> RetryCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(RetryCommand));

    public static readonly StyledProperty<ICommand?> RemoveCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(RemoveCommand));

    public static readonly StyledProperty<ICommand?> EditCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(EditCommand));

    public static readonly StyledProperty<ICommand?> RefreshCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(RefreshCommand));

    /// <summary>
    /// Bound by the retry button shown after a failed load, found via an ancestor lookup from
    /// inside the template, with the item's data context passed as the command parameter.
    /// </summary>
    public ICommand? RefreshCommand
    {
        get => GetValue(RefreshCommandProperty);
        set => SetValue(RefreshCommandProperty, value);
    }

    /// <summary>
    /// Bound by the edit-preferences button in the failed-load layout; it receives the same data
    /// context as its parameter.
    /// </summary>
    public ICommand? EditCommand
    {
        get => GetValue(EditCommandProperty);
        set => SetValue(EditCommandProperty, value);
    }

    public ICommand? RetryCommand
    {
        get => GetValue(RetryCommandProperty);
        set => SetValue(RetryCommandProperty, value);
    }

    /// <summary>
    /// Bound by the danger-styled remove button in the failed-load layout; it receives the same
    /// data context as its parameter.
    /// </summary>
    public ICommand? RemoveCommand
    {
        get => GetValue(RemoveCommandProperty);
        set => SetValue(RemoveCommandProperty, value);
    }

    public ICommand? TryCommand
    {
        get => GetValue(TryCommandProperty);
        set => SetValue(TryCommandProperty, value);
    }
}
