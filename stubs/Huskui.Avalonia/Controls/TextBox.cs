// Stand-in for Huskui's TextBox: Avalonia's text box in the library's namespace, looking as the
// theme draws text boxes.
using System;

namespace Huskui.Avalonia.Controls;

public class TextBox : global::Avalonia.Controls.TextBox
{
    protected override Type StyleKeyOverride => typeof(global::Avalonia.Controls.TextBox);
}
