using System.Threading.Tasks;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Shows modals, dialogs, sidebars and toasts over the main window.
/// </summary>
public class OverlayService
{
    private OverlayHost? _host;

    public void SetHandler(OverlayHost host) => _host = host;

    public void PopModal(Modal modal) => _host?.Pop(modal);

    public void PopSidebar(Sidebar sidebar) => _host?.Pop(sidebar);

    public void PopToast(Toast toast) => _host?.Pop(toast);

    /// <summary>True when the dialog was confirmed with a Result it accepts.</summary>
    public Task<bool> PopDialog(Dialog dialog)
    {
        dialog.PrimaryText ??= LanguageManager.Instance.Dialog_ConfirmButtonText.Current();
        dialog.SecondaryText ??= LanguageManager.Instance.Dialog_CancelButtonText.Current();
        _host?.Pop(dialog);
        return dialog.Completion;
    }
}
