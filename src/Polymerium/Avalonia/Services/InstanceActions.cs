/*
 * Turns a screen's request on one instance into a call on the launcher, the store or the
 * platform's storage launcher, and reports the outcome as a notification. Playing, deploying and
 * exporting report their failures this way instead of throwing. Playing and deploying first ask
 * the launcher for the key's state and return quietly while the instance is busy. Exporting asks
 * through an overlay dialog first and stops when that dialog is dismissed.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Dialogs;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// What the screens of an instance share: playing, deploying, exporting and opening its folder,
/// each with its dialog and its notifications.
/// </summary>
public class InstanceActions(
    InstanceStore store,
    InstanceLauncher launcher,
    AccountStore accounts,
    OverlayService overlay,
    NotificationService notification,
    IServiceProvider provider)
{
    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>
    /// Deploys and plays the instance as the default account; done when the game has exited.
    /// Cancelling the token aborts the deployment silently.
    /// </summary>
    public async Task PlayAsync(string key, CancellationToken token = default)
    {
        // This check is only a quick one. Another call can claim the key before the launcher's own
        // Enter does, and then the launcher throws InvalidOperationException, which the last catch
        // reports as a launch failure.
        if (launcher.StateOf(key) != InstanceState.Idle) return;
        // Without a default account there is no one to play as, so the user is told and nothing is
        // deployed.
        if (accounts.Default is not { } account)
        {
            notification.PopMessage(Texts.InstanceHomePage_AccountNotFoundDangerNotificationTitle.Current(),
                Texts.InstanceHomePage_AccountNotFoundDangerNotificationMessage.Current(), GrowlLevel.Danger);
            return;
        }

        // The account is stamped and saved before the launch, so it counts as used even when
        // deployment or the game then fails.
        account.LastUsedAt = DateTimeOffset.Now;
        accounts.Save();
        try
        {
            // Awaits the whole session: deployment, then the game until it exits.
            var session = await launcher.PlayAsync(key, account, token);
            // Any non-zero exit code, such as 1, is reported as a crash. The launcher has already
            // recorded the session by this point.
            if (session.ExitCode != 0)
                notification.PopMessage(Texts.MainWindow_InstanceCrashedDangerNotificationTitle.Current(),
                    Texts.MainWindow_InstanceCrashedDangerNotificationMessage.Current(), GrowlLevel.Danger);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
        }
        catch (Exception e) when (e is RepositoryException or IOException)
        {
            // Repository and I/O errors come from deployment (fetching, the hash check, copying),
            // so they are shown under the deploying title. A cancellation from some other token
            // skips the silent catch above and ends in the last catch.
            notification.PopMessage(Texts.MainWindow_InstanceDeployingDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
        catch (Exception e)
        {
            // Everything else is shown as a launch failure with the exception's message, including
            // the launcher's busy error and a failure to start the process.
            notification.PopMessage(Texts.MainWindow_InstanceLaunchingDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
    }

    /// <summary>
    /// Deploys without playing and reports success under the instance's name. It takes no
    /// cancellation token, and it shows every failure under the deploying title.
    /// </summary>
    public async Task DeployAsync(string key)
    {
        if (launcher.StateOf(key) != InstanceState.Idle) return;
        try
        {
            await launcher.DeployAsync(key);
            notification.PopMessage(store[key].Name, Texts.MainWindow_InstanceDeployingSuccessNotificationMessage.Current(),
                GrowlLevel.Success);
        }
        catch (Exception e)
        {
            notification.PopMessage(Texts.MainWindow_InstanceDeployingDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
    }

    /// <summary>Asks the name, version and file, then writes the instance there as a modpack archive.</summary>
    public async Task ExportAsync(string key)
    {
        var dialog = new ModpackExporterDialog();
        // The dialog starts with the instance's name filled in, and the user may change it before
        // confirming.
        dialog.Model.Name = store[key].Name;
        // A dismissed dialog ends the export without any notification.
        if (!await overlay.PopDialog(dialog)) return;
        try
        {
            // The export runs synchronously on the caller's thread. Any exception it throws is
            // shown with its message.
            store.Export(key, dialog.Model.Path, dialog.Model.Name, dialog.Model.Version);
            notification.PopMessage(Texts.MainWindow_ExportModpackSuccessNotificationTitle.Current(), dialog.Model.Path, GrowlLevel.Success);
        }
        catch (Exception e)
        {
            notification.PopMessage(Texts.MainWindow_ExportModpackDangerNotificationTitle.Current(), e.Message, GrowlLevel.Danger);
        }
    }

    public async Task OpenFolderAsync(string key)
    {
        // The folder's path is derived from the key alone. The notice below is raised by a false
        // result from the main window's launcher, not by an exception.
        var folder = new DirectoryInfo(InstanceStore.FolderOf(key));
        if (!await provider.GetRequiredService<MainWindow>().Launcher.LaunchDirectoryInfoAsync(folder))
            notification.PopMessage(Texts.Shared_FailedToOpenFolderDangerNotificationTitle.Current(), folder.FullName, GrowlLevel.Danger);
    }
}
