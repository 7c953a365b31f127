/*
 * Builds, in code, the control template for one entry row of the workspace page. The row is a
 * three-column grid holding a state indicator, the templated content and an action button, with an
 * overlay border stacked above the whole row. The indicator and the action column each show one of
 * two children, chosen by the IsActive value of the row's data context. The action buttons reach
 * commands on the page's data context through an ancestor binding and pass the row's own data as
 * parameter. The indicator and overlay are registered by name in the supplied scope, and their
 * background and opacity changes animate over a duration taken from a resource.
 */
using System;
using System.Globalization;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Converters;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceWorkspacePage : Subpage
{
    /// <summary>
    /// Icon symbols for the indicator and action buttons in the active and inactive states, given
    /// as raw enum values.
    /// </summary>
    private const Symbol ActiveIndicatorSymbol = (Symbol)141;
    private const Symbol InactiveIndicatorSymbol = (Symbol)118;
    private const Symbol ActiveActionSymbol = (Symbol)85;
    private const Symbol InactiveActionSymbol = (Symbol)112;

    /// <summary>
    /// Creates a fresh control tree on each call, so every templated owner gets its own controls.
    /// The root Panel layers its children in the same cell, which puts the overlay over the grid.
    /// </summary>
    private static Control BuildEntryTemplate(TemplatedControl owner, INameScope scope)
    {
        var root = new Panel();

        var grid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto") };
        root.Children.Add(grid);

        // Left: state indicator
        var indicator = new Border { Name = "Indicator", Padding = new Thickness(12, 8, 12, 8) };
        // Setting Name alone does not make the border findable through the template's name scope;
        // registering it here does.
        scope.Register("Indicator", indicator);
        Grid.SetColumn(indicator, 0);
        indicator.Bind(Border.BackgroundProperty,
                       indicator.GetResourceObservable("ControlTranslucentFullBackgroundBrush"));
        indicator.Bind(Border.CornerRadiusProperty, CornerRadiusResource(indicator, CornerRadiusConverters.Left));
        // The brush transition animates any later change to the indicator background, and its
        // duration follows the ControlFasterAnimationDuration resource.
        var backgroundTransition = new BrushTransition { Property = Border.BackgroundProperty };
        backgroundTransition.Bind(TransitionBase.DurationProperty,
                                  indicator.GetResourceObservable("ControlFasterAnimationDuration"));
        indicator.Transitions = new Transitions { backgroundTransition };

        var indicatorSwitch = new SwitchContainer { TargetType = typeof(bool) };
        // The path resolves against the inherited DataContext; when IsActive is true the case with
        // Value true is shown, otherwise the one with Value false.
        indicatorSwitch.Bind(SwitchContainer.ValueProperty, new Binding("IsActive"));
        indicatorSwitch.Cases.Add(new SwitchCase
        {
            Value = true,
            Content = new SymbolIcon
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                FontSize = 18,
                Symbol = ActiveIndicatorSymbol
            }
        });
        indicatorSwitch.Cases.Add(new SwitchCase
        {
            Value = false,
            Content = new SymbolIcon
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                FontSize = 18,
                Symbol = InactiveIndicatorSymbol
            }
        });
        indicator.Child = indicatorSwitch;
        grid.Children.Add(indicator);

        // Middle: templated content
        var body = new Border();
        Grid.SetColumn(body, 1);
        // Padding set on the owning control is applied around the presented content only, not
        // around the whole row.
        body.Bind(Decorator.PaddingProperty, new TemplateBinding(TemplatedControl.PaddingProperty));
        body.Bind(Border.BackgroundProperty, body.GetResourceObservable("ControlTranslucentHalfBackgroundBrush"));
        var presenter = new ContentPresenter();
        presenter.Bind(ContentPresenter.ContentProperty, new TemplateBinding(ContentControl.ContentProperty));
        presenter.Bind(ContentPresenter.ContentTemplateProperty,
                       new TemplateBinding(ContentControl.ContentTemplateProperty));
        body.Child = presenter;
        grid.Children.Add(body);

        // Right: action
        var action = new Border();
        Grid.SetColumn(action, 2);
        var actionSwitch = new SwitchContainer { TargetType = typeof(bool) };
        actionSwitch.Bind(SwitchContainer.ValueProperty, new Binding("IsActive"));

        var activeButton = new Button { Padding = new Thickness(12, 8, 12, 8) };
        // Besides being picked by the switch, the button is hidden directly whenever IsActive is
        // false.
        activeButton.Bind(Visual.IsVisibleProperty, new Binding("IsActive"));
        activeButton.Bind(TemplatedControl.BackgroundProperty,
                          activeButton.GetResourceObservable("ControlTranslucentFullBackgroundBrush"));
        activeButton.Bind(Button.CommandProperty, PageCommand("DeactivateCommand"));
        // An empty Binding passes the row's DataContext itself, the entry, as the command
        // parameter.
        activeButton.Bind(Button.CommandParameterProperty, new Binding());
        activeButton.Bind(TemplatedControl.CornerRadiusProperty,
                          CornerRadiusResource(activeButton, CornerRadiusConverters.Right));
        activeButton.Bind(StyledElement.ThemeProperty, activeButton.GetResourceObservable("GhostButtonTheme"));
        var activeIcon = new SymbolIcon
        {
            VerticalAlignment = VerticalAlignment.Center,
            Symbol = ActiveActionSymbol
        };
        activeIcon.Bind(SymbolIcon.FontSizeProperty, activeIcon.GetResourceObservable("LargeFontSize"));
        activeButton.Content = activeIcon;
        actionSwitch.Cases.Add(new SwitchCase { Value = true, Content = activeButton });

        var inactiveButton = new Button { Padding = new Thickness(12, 8, 12, 8) };
        inactiveButton.Classes.Add("Danger");
        // The "!" prefix negates IsActive, so this button is visible exactly when the active one
        // is hidden.
        inactiveButton.Bind(Visual.IsVisibleProperty, new Binding("!IsActive"));
        inactiveButton.Bind(TemplatedControl.BackgroundProperty,
                            inactiveButton.GetResourceObservable("ControlDangerTranslucentHalfBackgroundBrush"));
        inactiveButton.Bind(Button.CommandProperty, PageCommand("RemoveCommand"));
        inactiveButton.Bind(Button.CommandParameterProperty, new Binding());
        inactiveButton.Bind(TemplatedControl.CornerRadiusProperty,
                            CornerRadiusResource(inactiveButton, CornerRadiusConverters.Right));
        inactiveButton.Bind(StyledElement.ThemeProperty, inactiveButton.GetResourceObservable("GhostButtonTheme"));
        var inactiveIcon = new SymbolIcon
        {
            VerticalAlignment = VerticalAlignment.Center,
            Symbol = InactiveActionSymbol
        };
        inactiveIcon.Bind(SymbolIcon.FontSizeProperty, inactiveIcon.GetResourceObservable("LargeFontSize"));
        inactiveButton.Content = inactiveIcon;
        actionSwitch.Cases.Add(new SwitchCase { Value = false, Content = inactiveButton });

        action.Child = actionSwitch;
        grid.Children.Add(action);

        // Overlay above the whole row
        var overlay = new Border { Name = "Overlay", IsHitTestVisible = false, Opacity = 0 };
        scope.Register("Overlay", overlay);
        overlay.Bind(Border.BackgroundProperty, overlay.GetResourceObservable("OverlayBackgroundBrush"));
        overlay.Bind(Border.CornerRadiusProperty, overlay.GetResourceObservable("MediumCornerRadius"));
        var opacityTransition = new DoubleTransition { Property = Visual.OpacityProperty };
        opacityTransition.Bind(TransitionBase.DurationProperty,
                               overlay.GetResourceObservable("ControlFasterAnimationDuration"));
        overlay.Transitions = new Transitions { opacityTransition };
        // Added after the grid so it renders on top of it.
        root.Children.Add(overlay);

        return root;
    }

    /// <summary>
    /// Watches the MediumCornerRadius resource and passes each value through the given converter
    /// with target type CornerRadius and invariant culture. The indicator uses the Left converter
    /// and the action buttons use the Right one.
    /// </summary>
    private static IObservable<object?> CornerRadiusResource(Control target, IValueConverter converter) =>
        target.GetResourceObservable("MediumCornerRadius",
                                     x => converter.Convert(x, typeof(CornerRadius), null, CultureInfo.InvariantCulture));

    /// <summary>
    /// Looks up the nearest InstanceWorkspacePage ancestor in the visual tree and reads a command
    /// from its DataContext. For example, "RemoveCommand" becomes the path
    /// DataContext.RemoveCommand. While the row is not yet attached under the page, or if the path
    /// fails, the FallbackValue of null leaves the button without a command.
    /// </summary>
    private static Binding PageCommand(string command) =>
        new($"DataContext.{command}")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(InstanceWorkspacePage),
                Tree = TreeType.Visual
            },
            FallbackValue = null
        };
}
