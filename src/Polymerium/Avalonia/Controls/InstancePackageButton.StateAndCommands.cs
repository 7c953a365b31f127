/*
 * Declares styled properties for a templated package button: an integer status, three optional
 * commands and an enum visual state, all stored through Avalonia's property system. The static
 * constructor runs once for the type. It makes the background transparent by default and attaches
 * a class-wide handler to visual-state changes. That handler mirrors the current enum value as a
 * lowercase pseudo-class, so styles can target states such as the declared ":active".
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Controls.Primitives;
using Avalonia.Media;
using Avalonia.Styling;
using Huskui.Avalonia;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

[PseudoClasses(":active")]
public partial class InstancePackageButton : TemplatedControl
{
    /// <summary>
    /// Defaults to -1 until a value is assigned through the setter, a binding or a style.
    /// </summary>
    public static readonly StyledProperty<int> StatusProperty =
        AvaloniaProperty.Register<InstancePackageButton, int>(nameof(Status), -1);

    public static readonly StyledProperty<ICommand?> RemoveCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(RemoveCommand));

    public static readonly StyledProperty<ICommand?> EditCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(EditCommand));

    public static readonly StyledProperty<ICommand?> RefreshCommandProperty =
        AvaloniaProperty.Register<InstancePackageButton, ICommand?>(nameof(RefreshCommand));

    /// <summary>
    ///     Define the <see cref="VisualState" /> property.
    /// </summary>
    public static readonly StyledProperty<InstancePackageButtonVisualState> VisualStateProperty =
        AvaloniaProperty.Register<InstancePackageButton, InstancePackageButtonVisualState>(nameof(VisualState));

    static InstancePackageButton()
    {
        // Applies only to this control type, so the template sees a transparent brush unless a
        // style or local value sets another.
        BackgroundProperty.OverrideDefaultValue<InstancePackageButton>(Brushes.Transparent);

        // Runs for every instance on each change, whether the new value comes from the setter, a
        // binding or a style.
        VisualStateProperty.Changed.AddClassHandler<InstancePackageButton>((p, e) => p.VisualStateChanged(e));
    }

    public int Status
    {
        get => GetValue(StatusProperty);
        set => SetValue(StatusProperty, value);
    }

    public ICommand? RemoveCommand
    {
        get => GetValue(RemoveCommandProperty);
        set => SetValue(RemoveCommandProperty, value);
    }

    public ICommand? EditCommand
    {
        get => GetValue(EditCommandProperty);
        set => SetValue(EditCommandProperty, value);
    }

    public ICommand? RefreshCommand
    {
        get => GetValue(RefreshCommandProperty);
        set => SetValue(RefreshCommandProperty, value);
    }

    /// <summary>
    ///     Gets or sets the visual state of the button.
    /// </summary>
    public InstancePackageButtonVisualState VisualState
    {
        get => GetValue(VisualStateProperty);
        set => SetValue(VisualStateProperty, value);
    }

    /// <summary>
    /// Removes the old class before adding the new one, so at most one state pseudo-class remains;
    /// for example, a value named Active becomes ":active".
    /// </summary>
    private void VisualStateChanged(AvaloniaPropertyChangedEventArgs e)
    {
        if (e.OldValue is InstancePackageButtonVisualState oldState)
            PseudoClasses.Remove(":" + oldState.ToString().ToLowerInvariant());

        if (e.NewValue is InstancePackageButtonVisualState newState)
            PseudoClasses.Add(":" + newState.ToString().ToLowerInvariant());
    }
}
