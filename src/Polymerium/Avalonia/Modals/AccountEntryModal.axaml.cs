using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// Shows one account: its UUID, when it was added and when it last played.
/// </summary>
public partial class AccountEntryModal : Modal
{
    public AccountEntryModal() => InitializeComponent();
}
