using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A surface that blurs what lies behind it and tints it with the theme's BlurBackdropTintColor,
/// under its content.
/// </summary>
public class BlurBackdrop : ContentControl;
