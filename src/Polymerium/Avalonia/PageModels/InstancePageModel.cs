using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using FluentIcons.Common;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.PageModels;

/// <summary>Where InstancePage goes: an instance, and the subpage (a page class name) to open it at.</summary>
public record InstancePageTarget(string Key, string? Subpage = null);

/// <param name="Page">The subpage's class name in Polymerium.Avalonia.Pages.</param>
/// <param name="Title">The text key of its menu entry.</param>
public record InstanceSubpageEntry(string Page, string Title, Symbol Icon);

/// <summary>The instance's page host: the instance at a glance and the menu of its subpages.</summary>
public partial class InstancePageModel : ObservableObject, IRecipient<InstanceStateChangedMessage>,
    IRecipient<InstanceProfileSavedMessage>
{
    private readonly InstanceStore _store;
    private readonly InstanceActions _actions;
    private readonly OverlayService _overlay;
    private readonly IServiceProvider _provider;

    /// <param name="parameter">An <see cref="InstancePageTarget" /> or an instance's key.</param>
    public InstancePageModel(object parameter, InstanceStore store, InstanceLauncher launcher, InstanceActions actions,
        OverlayService overlay, IServiceProvider provider)
    {
        (_store, _actions, _overlay, _provider) = (store, actions, overlay, provider);
        var target = parameter as InstancePageTarget ?? new InstancePageTarget((string)parameter);
        Basic = store.BasicOf(target.Key);
        State = launcher.StateOf(target.Key);
        SelectedSubpage = Subpages.Find(x => x.Page == target.Subpage) ?? Subpages[0];
        WeakReferenceMessenger.Default.RegisterAll(this);
    }

    public static List<InstanceSubpageEntry> Subpages { get; } =
    [
        new("InstanceHomePage", LanguageManager.Keys.AppMenu_HomeText, Symbol.Home),
        new("InstanceActivitiesPage", LanguageManager.Keys.InstanceActivitiesPage_StatisticsTabText, Symbol.DataUsage),
        new("InstanceWidgetsPage", LanguageManager.Keys.SettingsPage_ToolsGroupTitle, Symbol.GridDots),
        new("InstanceSetupPage", LanguageManager.Keys.MainWindow_SetupMenuText, Symbol.Toolbox),
        new("InstanceFilesPage", LanguageManager.Keys.InstanceWorkspacePage_FilesTabText, Symbol.Folder),
        new("InstanceWorkspacePage", LanguageManager.Keys.InstanceWorkspacePage_ChangesTabText, Symbol.BranchCompare),
        new("InstanceStoragePage", LanguageManager.Keys.AppMenu_StorageText, Symbol.Storage),
        new("InstancePropertiesPage", LanguageManager.Keys.MainWindow_PropertiesMenuText, Symbol.SlideText)
    ];

    /// <summary>The instance at a glance, read again whenever its profile is saved.</summary>
    [ObservableProperty]
    public partial InstanceBasicModel Basic { get; set; }

    [ObservableProperty]
    public partial InstanceSubpageEntry SelectedSubpage { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsRunning))]
    public partial InstanceState State { get; set; }

    public bool IsRunning => State == InstanceState.Running;

    public void Receive(InstanceStateChangedMessage message)
    {
        if (message.Key != Basic.Key) return;
        Dispatcher.UIThread.Post(() => State = message.State);
    }

    public void Receive(InstanceProfileSavedMessage message)
    {
        if (message.Key != Basic.Key) return;
        // A page left behind by a removed instance keeps what it showed.
        Dispatcher.UIThread.Post(() =>
        {
            if (_store.Contains(message.Key)) Basic = _store.BasicOf(message.Key);
        });
    }

    [RelayCommand(AllowConcurrentExecutions = true)]
    private Task Play() => _actions.PlayAsync(Basic.Key);

    [RelayCommand]
    private Task ExportModpack() => _actions.ExportAsync(Basic.Key);

    [RelayCommand]
    private Task OpenFolder() => _actions.OpenFolderAsync(Basic.Key);

    /// <summary>Opens the instance's snapshots in their modal.</summary>
    [RelayCommand]
    private void ManageSnapshots() => _overlay.PopModal(ActivatorUtilities.CreateInstance<SnapshotsModal>(_provider, Basic.Key));
}
