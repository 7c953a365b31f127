using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// The instance's rules: each row with its selector count, destination, skipping and normalizing, to edit or remove; a button adds one.
/// </summary>
public partial class ProfileRulesModal : Modal
{
    public ProfileRulesModal() => InitializeComponent();
}
