/*
 * A user control that exposes one styleable Selection property, holding a font model or null, for
 * its markup to show.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Controls;

public partial class FontSelectionPresenter : UserControl
{
    /// <summary>
    /// No default is given, so Selection is null until a binding or setter supplies a value.
    /// </summary>
    public static readonly StyledProperty<FontModelBase?> SelectionProperty =
        AvaloniaProperty.Register<FontSelectionPresenter, FontModelBase?>(nameof(Selection));

    public FontSelectionPresenter()
    {
        InitializeComponent();
    }

    public FontModelBase? Selection
    {
        get => GetValue(SelectionProperty);
        set => SetValue(SelectionProperty, value);
    }
}
