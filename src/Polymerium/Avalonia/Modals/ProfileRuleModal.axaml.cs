using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// One rule: its selectors, the destination (typed or from a preset), skipping and normalizing.
/// </summary>
public partial class ProfileRuleModal : Modal
{
    public ProfileRuleModal() => InitializeComponent();
}
