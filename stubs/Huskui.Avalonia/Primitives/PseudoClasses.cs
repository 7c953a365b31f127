// Stand-in for Huskui's pseudo-class names shared by its controls and the program's.
namespace Huskui.Avalonia.Primitives;

public static class PseudoClasses
{
    /// <summary>Set on a control while it is the active one of its group.</summary>
    public const string Active = ":active";
}
