/*
 * Sets values that the builders hold only as object, each on one Avalonia property. Every public
 * setter hands its target, property and priority to Apply, which decides how the value is stored:
 * a binding is bound, a direct property is set without a priority, and any other property is set
 * at the priority given. The setters without a priority parameter pass LocalValue.
 */
using Avalonia;
using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using FluentIcons.Avalonia;
using FluentIcons.Avalonia.Internals;
using Huskui.Avalonia.Controls;

/// <summary>
/// Setters for values that the compiled-XAML builders only know as object (a resolved resource,
/// a translation, a binding): a binding is bound, anything else is set at the given priority.
/// Each name stands for one property of one target type.
/// </summary>
public static class XamlDynamicSetters
{
    /// <summary>
    /// A Card's background is the property registered on TemplatedControl, so a binding or resource
    /// from XAML lands on that same property.
    /// </summary>
    public static void SetCardBackgroundDynamic(Card target, BindingPriority priority, object? value) =>
        Apply(target, TemplatedControl.BackgroundProperty, priority, value);

    // Duration is a direct property of a transition, so it has no priority to set it at.
    public static void SetTransitionBaseDurationDynamic(TransitionBase target, object? value) =>
        Apply(target, TransitionBase.DurationProperty, BindingPriority.LocalValue, value);

    /// <summary>
    /// A SymbolIcon's size goes through GenericIcon's FontSizeProperty, not through the font size
    /// of a text control.
    /// </summary>
    public static void SetSymbolIconFontSizeDynamic(SymbolIcon target, BindingPriority priority, object? value) =>
        Apply(target, GenericIcon.FontSizeProperty, priority, value);

    public static void SetSymbolIconForegroundDynamic(SymbolIcon target, BindingPriority priority, object? value) =>
        Apply(target, TemplatedControl.ForegroundProperty, priority, value);

    public static void SetButtonCommandParameterDynamic(Button target, BindingPriority priority, object? value) =>
        Apply(target, Button.CommandParameterProperty, priority, value);

    /// <summary>
    /// The header is HeaderedSelectingItemsControl's property, and with no priority parameter it is
    /// always set as a local value, even inside a template.
    /// </summary>
    public static void SetMenuItemHeaderDynamic(MenuItem target, object? value) =>
        Apply(target, HeaderedSelectingItemsControl.HeaderProperty, BindingPriority.LocalValue, value);

    public static void SetLayoutableMarginDynamic(Layoutable target, BindingPriority priority, object? value) =>
        Apply(target, Layoutable.MarginProperty, priority, value);

    public static void SetBorderCornerRadiusDynamic(Border target, BindingPriority priority, object? value) =>
        Apply(target, Border.CornerRadiusProperty, priority, value);

    public static void SetTemplatedControlCornerRadiusDynamic(TemplatedControl target, BindingPriority priority, object? value) =>
        Apply(target, TemplatedControl.CornerRadiusProperty, priority, value);

    /// <summary>
    /// ToolTip.Tip is an attached property, so this works on any Control, and the value can be a
    /// string, a control or a binding.
    /// </summary>
    public static void SetControlToolTipTipDynamic(Control target, BindingPriority priority, object? value) =>
        Apply(target, ToolTip.TipProperty, priority, value);

    public static void SetTextBlockTextDynamic(TextBlock target, BindingPriority priority, object? value) =>
        Apply(target, TextBlock.TextProperty, priority, value);

    public static void SetTextBlockFontSizeDynamic(TextBlock target, BindingPriority priority, object? value) =>
        Apply(target, TextBlock.FontSizeProperty, priority, value);

    public static void SetTextBlockFontWeightDynamic(TextBlock target, BindingPriority priority, object? value) =>
        Apply(target, TextBlock.FontWeightProperty, priority, value);

    public static void SetTextBlockForegroundDynamic(TextBlock target, BindingPriority priority, object? value) =>
        Apply(target, TextBlock.ForegroundProperty, priority, value);

    public static void SetContentControlContentDynamic(ContentControl target, BindingPriority priority, object? value) =>
        Apply(target, ContentControl.ContentProperty, priority, value);

    /// <summary>
    /// The binding test comes first, so a binding is never stored as a plain value, even on a
    /// direct property; the priority is not passed to Bind.
    /// </summary>
    private static void Apply(AvaloniaObject target, AvaloniaProperty property, BindingPriority priority, object? value)
    {
        // For example, a CompiledBinding is bound here, while a Thickness for the margin, a styled
        // property, is set at the caller's priority, such as Template.
        if (value is BindingBase binding)
            target.Bind(property, binding);
        else if (property.IsDirect)
            target.SetValue(property, value);
        else
            target.SetValue(property, value, priority);
    }
}
