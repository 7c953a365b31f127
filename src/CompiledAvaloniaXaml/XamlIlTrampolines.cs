using Avalonia.Controls;

/// <summary>
/// Methods that compiled bindings run as commands (a path step <c>Command("Cut", …)</c>): each
/// calls the named method on the object the path reached.
/// </summary>
public static class XamlIlTrampolines
{
    public static void TextBoxCut(object target, object? parameter) => ((TextBox)target).Cut();

    public static void TextBoxCopy(object target, object? parameter) => ((TextBox)target).Copy();

    public static void TextBoxPaste(object target, object? parameter) => ((TextBox)target).Paste();
}
