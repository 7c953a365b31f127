/*
 * Backs the accounts page. It exposes the store's own account collection, so changes in the store
 * show directly, and it forwards add, select, set-default and remove actions to the store or the
 * overlay.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

public partial class AccountsPageModel(AccountStore store, OverlayService overlay, NotificationService notification)
    : ObservableObject
{
    public ObservableCollection<AccountModel> Items => store.Accounts;

    [RelayCommand]
    private async Task AddAccount()
    {
        var dialog = new AccountCreationOfflineDialog();
        if (!await overlay.PopDialog(dialog)) return;
        try
        {
            // A missing or non-string dialog result becomes an empty name, and any exception from
            // the store is reported as a danger notification instead of escaping the command.
            store.Add(dialog.Result as string ?? string.Empty);
        }
        catch (Exception)
        {
            notification.PopMessage(LanguageManager.Instance.AccountsPage_AccountAddingDangerNotificationTitle.Current(),
                                    LanguageManager.Instance.AccountsPage_AccountAddingDangerNotificationMessage.Current(),
                                    GrowlLevel.Danger);
        }
    }

    [RelayCommand]
    private void Select(AccountModel account) => overlay.PopModal(new AccountEntryModal { DataContext = account });

    [RelayCommand]
    private void SetDefault(AccountModel account) => store.SetDefault(account);

    [RelayCommand]
    private void Remove(AccountModel account) => store.Remove(account);
}
