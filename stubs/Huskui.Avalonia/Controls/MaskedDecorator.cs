// Stand-in for Huskui's MaskedDecorator: a rounded background whose shape also clips (masks) its
// child, so nothing inside draws past the rounded corners.
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class MaskedDecorator : Border
{
    public MaskedDecorator() => ClipToBounds = true;
}
