using Avalonia.Controls;

/// <summary>
/// Methods that compiled bindings run as commands (a path step <c>Command("Cut", …)</c>): each
/// calls the named method on the object the path reached.
/// </summary>
public static class XamlIlTrampolines
{
    public static void mud(object target, object? parameter) => ((TextBox)target).Cut();

    public static void mue(object target, object? parameter) => ((TextBox)target).Copy();

    public static void muf(object target, object? parameter) => ((TextBox)target).Paste();
}
