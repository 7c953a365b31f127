// Stand-in for Huskui's Tag: a small rounded label. Its look comes from the style classes the
// views set: Primary, Success, Warning, Danger for the colour, Small for the size, Status for a
// pill with a leading dot.
using System;
using Avalonia.Controls;

namespace Huskui.Avalonia.Controls;

public class Tag : ContentControl
{
    protected override Type StyleKeyOverride => typeof(Tag);
}
