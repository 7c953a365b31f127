// Stand-in for Huskui's InfoBar: a tinted notice strip with an icon before its content; the
// Warning class turns it to the warning colours.
using System;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class InfoBar : ContentControl
{
    protected override Type StyleKeyOverride => typeof(InfoBar);
}
