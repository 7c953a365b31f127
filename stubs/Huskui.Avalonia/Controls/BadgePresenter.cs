// Stand-in for Huskui's BadgePresenter: the base of small badge controls; what a badge shows comes
// from the control theme of the badge deriving from it.
using Avalonia.Controls.Primitives;

namespace Huskui.Avalonia.Controls;

public class BadgePresenter : TemplatedControl;
