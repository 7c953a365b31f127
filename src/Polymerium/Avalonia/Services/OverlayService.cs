using System;
using System.Threading.Tasks;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Shows modals, dialogs, sidebars and toasts over the main window.
/// </summary>
public class OverlayService(IServiceProvider provider)
{
    private OverlayHost? _host;

    public void SetHandler(OverlayHost host) => _host = host;

    public void PopModal(Modal modal) => _host?.Pop(modal);

    /// <summary>
    /// Creates the modal from the container and gives it ModalModels.XModalModel (if there is one),
    /// created with the parameter as an extra constructor argument, as pages get theirs.
    /// </summary>
    public void PopModal<TModal>(object? parameter = null) where TModal : Modal
    {
        var modal = ActivatorUtilities.CreateInstance<TModal>(provider);
        if (typeof(TModal).Assembly.GetType($"{typeof(App).Namespace}.ModalModels.{typeof(TModal).Name}Model") is { } model)
            modal.DataContext = parameter is null
                ? ActivatorUtilities.CreateInstance(provider, model)
                : ActivatorUtilities.CreateInstance(provider, model, parameter);
        PopModal(modal);
    }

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
