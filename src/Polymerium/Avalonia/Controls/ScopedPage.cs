using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A page of the program's own, shown in the main window's Frame.
/// </summary>
public class ScopedPage : Page;
