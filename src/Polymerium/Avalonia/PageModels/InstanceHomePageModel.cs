using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Huskui.Avalonia.Models;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.Widgets;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// An instance's home: the account it plays as, its launch bar (play while idle, abort while
/// deploying, the game's live log while running) and the widgets pinned to it.
/// </summary>
public partial class InstanceHomePageModel : ObservableObject, IRecipient<InstanceStateChangedMessage>
{
    private readonly InstanceActions _actions;
    private readonly NavigationService _navigation;
    private readonly NotificationService _notification;
    private readonly IServiceProvider _provider;
    private CancellationTokenSource? _play;

    public InstanceHomePageModel(string key, InstanceStore store, InstanceLauncher launcher, InstanceActions actions,
        AccountStore accounts, NavigationService navigation, NotificationService notification, IServiceProvider provider)
    {
        _actions = actions;
        _navigation = navigation;
        _notification = notification;
        _provider = provider;
        Basic = store.BasicOf(key);
        State = launcher.StateOf(key);
        Account = accounts.Default;
        var profile = store[key];
        PinnedWidgets = [..WidgetBase.CreateAll(new WidgetContext(provider, key))
                           .Where(w => w.SlimTemplate != null && profile.PinnedWidgets.Contains(w.GetType().Name))];
        WeakReferenceMessenger.Default.Register(this);
    }

    public InstanceBasicModel Basic { get; }

    /// <summary>The default account, which the game is played as; null when there is none.</summary>
    public AccountModel? Account { get; }

    public ObservableCollection<WidgetBase> PinnedWidgets { get; }

    [ObservableProperty]
    public partial InstanceState State { get; set; }

    public void Receive(InstanceStateChangedMessage message)
    {
        if (message.Key != Basic.Key) return;
        Dispatcher.UIThread.Post(() => State = message.State);
    }

    /// <summary>Deploys and plays as the default account; without one, says so (InstanceActions).</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task Play()
    {
        using var play = _play = new CancellationTokenSource();
        try
        {
            await _actions.PlayAsync(Basic.Key, play.Token);
        }
        finally
        {
            _play = null;
        }
    }

    /// <summary>Stops the deployment in progress; the instance goes back to idle.</summary>
    [RelayCommand]
    private void Abort() => _play?.Cancel();

    /// <summary>Opens the running game's log.</summary>
    [RelayCommand]
    private async Task Dashboard()
    {
        var log = new FileInfo(Path.Combine(InstanceStore.BuildFolderOf(Basic.Key), "logs", "latest.log"));
        if (!log.Exists)
            _notification.PopMessage(LanguageManager.Instance.InstanceDashboardPage_LogsButtonText.Current(),
                LanguageManager.Instance.MainWindow_LogFileNotFoundWarningNotificationMessage.Current(), GrowlLevel.Warning);
        else if (!await _provider.GetRequiredService<MainWindow>().Launcher.LaunchFileInfoAsync(log))
            _notification.PopMessage(LanguageManager.Instance.Shared_FailedToOpenLogFileDangerNotificationTitle.Current(),
                log.FullName, GrowlLevel.Danger);
    }

    [RelayCommand]
    private void SelectAccount() => _navigation.Navigate("AccountsPage");
}
