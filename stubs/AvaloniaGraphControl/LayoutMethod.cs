// Stand-in for AvaloniaGraphControl's layout choice: the layered (Sugiyama) scheme is the one the program asks for.
namespace AvaloniaGraphControl;

public enum LayoutMethod
{
    SugiyamaScheme
}
