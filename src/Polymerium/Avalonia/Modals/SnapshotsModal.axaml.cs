using System;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModels;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// The snapshots of one instance: a Frame of its own that opens at SnapshotPortalPage (whose data is
/// this modal: the snapshot count and the latest one's time) and goes on to the pages it leads to,
/// each made with the instance's key; a page that does not exist shows PageNotReachedPage.
/// </summary>
public partial class SnapshotsModal : Modal
{
    public static readonly DirectProperty<SnapshotsModal, int> SnapshotCountProperty =
        AvaloniaProperty.RegisterDirect<SnapshotsModal, int>(nameof(SnapshotCount), o => o.SnapshotCount);

    public static readonly DirectProperty<SnapshotsModal, string?> LatestSnapshotTimeProperty =
        AvaloniaProperty.RegisterDirect<SnapshotsModal, string?>(nameof(LatestSnapshotTime), o => o.LatestSnapshotTime);

    private readonly SnapshotStore _store;
    private readonly NotificationService _notification;

    public SnapshotsModal(string key, SnapshotStore store, NavigationService navigation, NotificationService notification)
    {
        (Key, _store, _notification) = (key, store, notification);
        NavigateCommand = new RelayCommand<object?>(Navigate);
        InitializeComponent();
        DataContext = this;
        PageFrame.PageActivator = (page, parameter) =>
        {
            var created = navigation.CreatePage(page, parameter);
            if (created is Control { DataContext: SnapshotCreationViewModel creation }) creation.Created += OnCreated;
            if (created is Control { DataContext: SnapshotManagementPageModel management }) management.Deleted += _ => Refresh();
            return created;
        };
        Refresh();
        PageFrame.Navigate(typeof(SnapshotPortalPage), Key);
    }

    public string Key { get; }

    public int SnapshotCount
    {
        get;
        private set => SetAndRaise(SnapshotCountProperty, ref field, value);
    }

    public string? LatestSnapshotTime
    {
        get;
        private set => SetAndRaise(LatestSnapshotTimeProperty, ref field, value);
    }

    /// <summary>Opens a page (a type, or a class name in Polymerium.Avalonia.Pages) in the modal's Frame.</summary>
    public ICommand NavigateCommand { get; }

    private void Navigate(object? target)
    {
        var name = target as string ?? (target as Type)?.Name ?? string.Empty;
        var page = target as Type ?? typeof(SnapshotsModal).Assembly.GetType($"{typeof(SnapshotPortalPage).Namespace}.{name}");
        if (page is not null) PageFrame.Navigate(page, Key);
        else PageFrame.Navigate(typeof(PageNotReachedPage), name);
    }

    /// <summary>Reads the count and the latest time of the instance's snapshots.</summary>
    public void Refresh()
    {
        try
        {
            var list = _store.ListOf(Key);
            SnapshotCount = list.Count;
            LatestSnapshotTime = list.Count > 0 ? list[0].CreatedAt.ToLocalTime().ToString("g") : null;
        }
        catch (Exception e)
        {
            _notification.PopMessage(LanguageManager.Instance.SnapshotPortalPage_LoadInfoDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
    }

    private void OnCreated(string id)
    {
        Refresh();
        PageFrame.GoBack();
    }
}
