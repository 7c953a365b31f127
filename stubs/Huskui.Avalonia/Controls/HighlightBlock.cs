// Stand-in for Huskui's HighlightBlock: a block of code text; the program only gives it a font
// (the code font) by style.
using Avalonia.Controls.Primitives;

namespace Huskui.Avalonia.Controls;

public class HighlightBlock : TemplatedControl;
