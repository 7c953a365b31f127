using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// A rule's selectors: each row with its type and the package or kind it takes, to edit or remove; a button adds one.
/// </summary>
public partial class ProfileRuleSelectorsModal : Modal
{
    public ProfileRuleSelectorsModal() => InitializeComponent();
}
