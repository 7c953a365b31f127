/*
 * Defines a badge control that inherits all its behavior from BadgePresenter, adding nothing.
 */
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

public class ComponentBadge : BadgePresenter;
