// Stand-in for Huskui's CodeViewer: the program only names it as a style target (to give it the code font).
using Avalonia.Controls.Primitives;

namespace Huskui.Avalonia.Code.Controls;

public class CodeViewer : TemplatedControl;
