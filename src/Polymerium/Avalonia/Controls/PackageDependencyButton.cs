using Avalonia.Controls.Primitives;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// One dependency of a project in the explorer (its DataContext the dependency entry): icon, title,
/// a "required" tag, and while checked the state the project is in; an accent bar marks the entry
/// whose project is selected.
/// </summary>
public class PackageDependencyButton : ToggleButton;
