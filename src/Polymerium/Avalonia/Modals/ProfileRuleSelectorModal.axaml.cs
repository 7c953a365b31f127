using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// One selector: its type and the package picked from the instance or the kind.
/// </summary>
public partial class ProfileRuleSelectorModal : Modal
{
    public ProfileRuleSelectorModal() => InitializeComponent();
}
