using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// One step of the first-run introduction that OobeModal pages through.
/// </summary>
public class OobeStep : UserControl;
