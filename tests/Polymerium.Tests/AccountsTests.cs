/*
 * Drives the accounts page through the app's own services and window. Each offline account is
 * added by answering the dialog that the add command opens. A default is then set and an account
 * removed, and each change is checked against a freshly read AccountStore, so the checks also
 * cover what was saved.
 */
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Xunit;

namespace Polymerium.Tests;

public class AccountsTests
{
    [AvaloniaFact]
    public async Task Accounts_are_added_made_default_removed_and_kept()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("AccountsPage");
        var model = Assert.IsType<AccountsPageModel>(Assert.IsType<AccountsPage>(window.Frame.Content).DataContext);

        async Task Add(string name)
        {
            // Not awaited yet: the command waits on its dialog, which has to be answered first.
            var adding = model.AddAccountCommand.ExecuteAsync(null);
            // The newest overlay panel holds the dialog that was just opened.
            var dialog = window.Overlay.Children.OfType<Panel>().Last().Children.OfType<AccountCreationOfflineDialog>().Single();
            dialog.Result = name;
            dialog.PrimaryCommand.Execute(null);
            await adding;
        }

        await Add("Alex_1");
        await Add("Steve");
        var (first, second) = (model.Items[0], model.Items[1]);
        // The first account added becomes the default.
        Assert.True(first.IsDefault);
        Assert.False(second.IsDefault);
        Assert.Equal("Alex_1", first.UserName);
        Assert.Equal("b50ad385-829d-3141-a216-7e7d7539ba7f", AccountStore.ComputeOfflineUuid("Notch"));
        // Requires version digit 3 and a variant digit of 8 to b, the name-based UUID layout.
        Assert.Matches("^[0-9a-f]{8}-[0-9a-f]{4}-3[0-9a-f]{3}-[89ab][0-9a-f]{3}-[0-9a-f]{12}$", first.Uuid);

        model.SetDefaultCommand.Execute(second);
        Assert.Equal([false, true], model.Items.Select(x => x.IsDefault));
        Assert.Equal("Steve", new AccountStore().Default?.UserName);

        model.RemoveCommand.Execute(first);
        // Empty and spaced names are refused, so only the second account remains.
        await Add("");
        await Add("no spaces allowed");
        Assert.Equal(["Steve"], new AccountStore().Accounts.Select(x => x.UserName));
    }
}
