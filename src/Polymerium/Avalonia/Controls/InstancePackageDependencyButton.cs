using Avalonia.Controls.Primitives;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// One dependency of an instance's package (its DataContext the dependency entry): icon, title, a
/// "required" tag and how many packages refer to it; an accent bar marks the selected entry.
/// </summary>
public class InstancePackageDependencyButton : ToggleButton;
