using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Polymerium.Avalonia.Toasts;

/// <summary>
/// No code-behind: the paired XAML binds header, release tag and stats.
/// </summary>
public class ExhibitModpackToast : Toast
{
}
