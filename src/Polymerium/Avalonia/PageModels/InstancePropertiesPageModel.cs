/*
 * Backs the properties page of one instance, found in the InstanceStore by the key given at
 * construction. The constructor copies the stored launch overrides into bindable properties before
 * it sets _loaded. Because of that order, the generated change handlers, which write each property
 * back through Override, skip those first assignments, and after that every edit is written into
 * Profile.Overrides and saved at once. Name and thumbnail edits save the profile and then call
 * Reload, which reads the store's summary again instead of keeping the edited values. The
 * danger-zone commands need State to be Idle, and State follows InstanceStateChangedMessage.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Media.Imaging;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Huskui.Avalonia.Controls;
using TextBox = Avalonia.Controls.TextBox;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions;

namespace Polymerium.Avalonia.PageModels;

/// <summary>
/// An instance's properties: its name and thumbnail, the launch settings it overrides (each kept in
/// its profile as soon as it changes; an empty field keeps the global one), its integrity check,
/// and the danger zone: unlinking from its modpack, resetting its game folder and deleting it.
/// </summary>
public partial class InstancePropertiesPageModel : ObservableObject, IRecipient<InstanceStateChangedMessage>
{
    private readonly string _key;
    private readonly InstanceStore _store;
    private readonly InstanceActions _actions;
    private readonly NavigationService _navigation;
    private readonly OverlayService _overlay;
    private readonly NotificationService _notification;
    /// <summary>
    /// Global configuration; only the placeholders read it, to show the value an empty override
    /// field falls back to.
    /// </summary>
    private readonly ConfigurationService.Configuration _settings;
    /// <summary>
    /// Stays false while the constructor fills the override properties, so Override ignores those
    /// assignments and opening the page saves nothing.
    /// </summary>
    private readonly bool _loaded;

    public InstancePropertiesPageModel(string key, InstanceStore store, InstanceLauncher launcher, InstanceActions actions,
        NavigationService navigation, OverlayService overlay, NotificationService notification, ConfigurationService configuration)
    {
        (_key, _store, _actions, _navigation, _overlay, _notification) = (key, store, actions, navigation, overlay, notification);
        _settings = configuration.Value;
        // Profile is looked up in the store on every access; it is read once here to copy the
        // overrides.
        var overrides = Profile.Overrides;
        JavaHomeOverride = overrides.JavaHome;
        JavaMaxMemoryOverride = overrides.JavaMaxMemory;
        JavaAdditionalArgumentsOverride = overrides.JavaAdditionalArguments;
        CommandWrapperOverride = overrides.CommandWrapper;
        // Window sizes are stored as numbers but edited as text: null stays null and 800 becomes
        // "800", and Size parses them back.
        WindowWidthOverride = overrides.WindowWidth?.ToString();
        WindowHeightOverride = overrides.WindowHeight?.ToString();
        QuickConnectOverride = overrides.QuickConnect;
        // The launcher's current state seeds State; later changes arrive as messages.
        State = launcher.StateOf(key);
        // Fills Basic, DisplayName and Thumbnail before the page binds to them.
        Reload();
        _loaded = true;
        // Registered last, so no state message is handled before the fields above are set.
        WeakReferenceMessenger.Default.Register(this);
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>
    /// Indexed afresh each time, so every edit acts on the store's current profile object.
    /// </summary>
    private InstanceProfile Profile => _store[_key];

    /// <summary>The image files a thumbnail can be made of.</summary>
    public static FilePickerFileType ImageFile =>
        new(Texts.InstancePropertiesPage_ThumbnailLabelText.Current())
        {
            Patterns = ["*.png", "*.jpg", "*.jpeg", "*.bmp", "*.webp"]
        };

    [ObservableProperty]
    public partial InstanceBasicModel Basic { get; set; }

    [ObservableProperty]
    public partial string DisplayName { get; set; }

    [ObservableProperty]
    public partial Bitmap? Thumbnail { get; set; }

    [ObservableProperty]
    public partial InstanceState State { get; set; }

    [ObservableProperty]
    public partial string? JavaHomeOverride { get; set; }

    [ObservableProperty]
    public partial decimal? JavaMaxMemoryOverride { get; set; }

    [ObservableProperty]
    public partial string? JavaAdditionalArgumentsOverride { get; set; }

    [ObservableProperty]
    public partial string? CommandWrapperOverride { get; set; }

    [ObservableProperty]
    public partial string? WindowWidthOverride { get; set; }

    [ObservableProperty]
    public partial string? WindowHeightOverride { get; set; }

    [ObservableProperty]
    public partial string? QuickConnectOverride { get; set; }

    public string JavaHomePlaceholder => Texts.InstancePropertiesPage_JavaHomePlaceholder.Current();
    /// <summary>
    /// The numeric placeholders show the global value that applies while the field is empty.
    /// </summary>
    public string JavaMaxMemoryPlaceholder => $"{_settings.JavaMaxMemory}";
    public string JavaAdditionalArgumentsPlaceholder => Texts.InstancePropertiesPage_JavaAdditionalArgumentsPlaceholder.Current();
    public string CommandWrapperPlaceholder => Texts.InstancePropertiesPage_JavaHomePlaceholder.Current();
    public string WindowWidthPlaceholder => $"{_settings.WindowWidth}";
    public string WindowHeightPlaceholder => $"{_settings.WindowHeight}";
    public string QuickConnectPlaceholder => Texts.InstancePropertiesPage_QuickConnectPlaceholder.Current();

    public void Receive(InstanceStateChangedMessage message)
    {
        // Keys are compared ignoring case, and messages for other instances are dropped.
        if (!string.Equals(message.Key, _key, StringComparison.OrdinalIgnoreCase)) return;
        // State is bound by the UI, so it is set on the UI thread: directly when already there,
        // otherwise posted.
        if (Dispatcher.UIThread.CheckAccess()) State = message.State;
        else Dispatcher.UIThread.Post(() => State = message.State);
    }

    /// <summary>
    /// Text turns blank input into null and trims the rest, so "  " clears the override and " x "
    /// stores "x".
    /// </summary>
    partial void OnJavaHomeOverrideChanged(string? value) => Override(o => o.JavaHome = Text(value));

    /// <summary>
    /// Only a positive value within int range is stored; 0, negatives or larger values store null,
    /// which falls back to the global setting. A fraction such as 2048.5 is cut to 2048 by the
    /// cast.
    /// </summary>
    partial void OnJavaMaxMemoryOverrideChanged(decimal? value) =>
        Override(o => o.JavaMaxMemory = value is > 0 and <= int.MaxValue ? (int)value.Value : null);

    partial void OnJavaAdditionalArgumentsOverrideChanged(string? value) => Override(o => o.JavaAdditionalArguments = Text(value));

    partial void OnCommandWrapperOverrideChanged(string? value) => Override(o => o.CommandWrapper = Text(value));

    /// <summary>
    /// Through Size, "1280" stores 1280, while "0", "-5" or "abc" store null.
    /// </summary>
    partial void OnWindowWidthOverrideChanged(string? value) => Override(o => o.WindowWidth = Size(value));

    partial void OnWindowHeightOverrideChanged(string? value) => Override(o => o.WindowHeight = Size(value));

    partial void OnQuickConnectOverrideChanged(string? value) => Override(o => o.QuickConnect = Text(value));

    private static string? Text(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    /// <summary>A positive whole number of pixels; anything else keeps the global size.</summary>
    private static int? Size(string? value) => int.TryParse(value?.Trim(), out var size) && size > 0 ? size : null;

    private void Override(Action<InstanceOverrides> change)
    {
        // Ignores the constructor's assignments, and does nothing once the key is no longer in the
        // store, since Profile needs it there.
        if (!_loaded || !_store.Contains(_key)) return;
        // The change is made on the stored profile's overrides, then the whole profile is saved.
        change(Profile.Overrides);
        _store.Save(_key);
    }

    /// <summary>Reads the name, the thumbnail and the link to the modpack again from the profile.</summary>
    private void Reload()
    {
        // Basic is the store's summary of the profile, and its Thumbnail is a file path that is
        // checked below.
        Basic = _store.BasicOf(_key);
        DisplayName = Basic.Name;
        // Cleared first, so a missing or unreadable file leaves no older image on screen.
        Thumbnail = null;
        if (Basic.Thumbnail is not { } path || !File.Exists(path)) return;
        try
        {
            using var stream = File.OpenRead(path);
            Thumbnail = new Bitmap(stream);
        }
        catch (Exception)
        {
            // A thumbnail that cannot be read shows as none.
        }
    }

    /// <summary>
    /// Commands that change files or the profile's modpack link only run while the instance is
    /// Idle.
    /// </summary>
    private bool IsIdle => State == InstanceState.Idle;

    /// <summary>Asks a new name; refused when empty or another instance has it.</summary>
    [RelayCommand]
    private async Task Rename()
    {
        // The box starts at the current name and is read after the dialog closes.
        var box = new TextBox { Text = Profile.Name };
        var dialog = new Dialog
        {
            Title = Texts.InstancePropertiesPage_RequestNameTitle.Current(),
            Message = Texts.InstancePropertiesPage_RequestNamePrompt.Current(),
            IsPrimaryButtonVisible = true,
            Content = box
        };
        // Cancelling the dialog changes nothing.
        if (!await _overlay.PopDialog(dialog)) return;
        var name = box.Text?.Trim() ?? string.Empty;
        // The own key is skipped, so keeping the same name or changing only its case is allowed;
        // any other instance with an equal name, ignoring case, blocks the rename.
        if (name.Length == 0 || _store.Keys.Any(k => !string.Equals(k, _key, StringComparison.OrdinalIgnoreCase)
                                                      && string.Equals(_store[k].Name, name, StringComparison.OrdinalIgnoreCase)))
        {
            _notification.PopMessage(Texts.InstancePropertiesPage_RequestNameTitle.Current(),
                Texts.InstancePropertiesPage_RequestNamePrompt.Current(), GrowlLevel.Danger);
            return;
        }
        // Saved first, then Reload brings Basic and DisplayName up to date from the store.
        Profile.Name = name;
        _store.Save(_key);
        Reload();
    }

    /// <summary>Copies an image the user picks into the instance's folder as its thumbnail.</summary>
    [RelayCommand]
    private async Task SelectThumbnail()
    {
        // ImageFile limits the picker to png, jpg, jpeg, bmp and webp files.
        var dialog = new FilePickerDialog(ImageFile)
        {
            Title = Texts.InstancePropertiesPage_RequestThumbnailTitle.Current(),
            Message = Texts.InstancePropertiesPage_RequestThumbnailPrompt.Current()
        };
        if (!await _overlay.PopDialog(dialog)) return;
        // The picked path is trimmed before use.
        var source = dialog.Path!.Trim();
        try
        {
            // The file is decoded into a Bitmap that is thrown away at once, so a file that is not
            // a readable image is refused before anything is copied or deleted.
            using var stream = File.OpenRead(source);
            using var _ = new Bitmap(stream);
        }
        catch (Exception)
        {
            _notification.PopMessage(Texts.InstancePropertiesPage_ThumbnailSettingDangerNotificationTitle.Current(),
                Texts.InstancePropertiesPage_ThumbnailSettingDangerNotificationMessage.Current(), GrowlLevel.Danger);
            return;
        }
        try
        {
            // The copy is named thumbnail plus the source's extension in lower case: Photo.JPG
            // becomes thumbnail.jpg in the instance folder.
            var name = "thumbnail" + Path.GetExtension(source).ToLowerInvariant();
            var target = Path.Combine(InstanceStore.FolderOf(_key), name);
            // Copying is skipped when the picked file already is that target, which would
            // otherwise be copied onto itself.
            if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), StringComparison.Ordinal))
                File.Copy(source, target, true);
            // The former thumbnail is deleted only when it is a different file, e.g. thumbnail.png
            // after picking a .jpg; when the names match it was just overwritten.
            if (Basic.Thumbnail is { } old && !string.Equals(Path.GetFullPath(old), Path.GetFullPath(target), StringComparison.Ordinal)
                                           && File.Exists(old))
                File.Delete(old);
            // The profile keeps the bare file name, not the full path. Copy, delete and save run
            // in that order, so a failure in the copy or the delete leaves the profile's thumbnail
            // unchanged.
            Profile.Thumbnail = name;
            _store.Save(_key);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.InstancePropertiesPage_ThumbnailSavingDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
        }
        // Runs whether or not saving failed, so the page shows whatever the profile now points to.
        Reload();
    }

    [RelayCommand]
    private void RemoveThumbnail()
    {
        try
        {
            // The file is deleted before the profile forgets it; if deleting fails, the profile
            // still names it and the method stops.
            if (Basic.Thumbnail is { } path && File.Exists(path)) File.Delete(path);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Texts.InstancePropertiesPage_ThumbnailSavingDangerNotificationTitle.Current(), e.Message,
                GrowlLevel.Danger);
            return;
        }
        Profile.Thumbnail = null;
        _store.Save(_key);
        Reload();
    }

    [RelayCommand]
    private void NavigateToGlobalSettings() => _navigation.Navigate("SettingsPage");

    /// <summary>Lists the Java runtimes found on this machine and takes the one picked as the Java home.</summary>
    [RelayCommand]
    private async Task DetectJavaHome() => JavaHomeOverride = await RuntimePickerDialogModel.PickHomeAsync(_overlay) ?? JavaHomeOverride;

    /// <summary>Takes the Java home of a java executable the user picks (the folder above its bin folder).</summary>
    [RelayCommand]
    private async Task BrowseJavaHome(TextBox? box) => JavaHomeOverride = await RuntimePickerDialogModel.BrowseHomeAsync(box) ?? JavaHomeOverride;

    /// <summary>Deploys the instance again, which restores every package file and modpack file that is missing or changed.</summary>
    [RelayCommand]
    private Task CheckIntegrity() => IsIdle ? _actions.DeployAsync(_key) : Task.CompletedTask;

    /// <summary>Detaches the instance from its modpack: it keeps its packages but no longer follows the modpack.</summary>
    [RelayCommand]
    private void Unlock()
    {
        // Does nothing unless the instance is idle and follows a modpack. Clearing Source on the
        // profile and on every package makes each package the user's own.
        if (!IsIdle || Profile.Source is null) return;
        Profile.Source = null;
        foreach (var package in Profile.Packages) package.Source = null;
        _store.Save(_key);
        Reload();
        _notification.PopMessage(Profile.Name, Texts.InstancePropertiesPage_UnlockingSuccessNotificationMessage.Current(),
            GrowlLevel.Success);
    }

    /// <summary>After asking, empties the game folder; the next deploy builds it again from the packages and the modpack.</summary>
    [RelayCommand]
    private async Task Reset()
    {
        // Idle is checked before asking and again after the dialog closes, because the instance
        // may start deploying or running while the confirmation is open.
        if (!IsIdle || !await Confirm(Texts.InstancePropertiesPage_ResetButtonText.Current()) || !IsIdle) return;
        try
        {
            // Only the build folder is emptied; the profile and the rest of the instance folder
            // stay.
            var build = InstanceStore.BuildFolderOf(_key);
            // The delete and re-create run on a worker thread, so a large folder does not block
            // the UI; the folder ends up existing and empty.
            await Task.Run(() =>
            {
                if (Directory.Exists(build)) Directory.Delete(build, true);
                Directory.CreateDirectory(build);
            });
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(Profile.Name, e.Message, GrowlLevel.Danger);
        }
    }

    /// <summary>After asking, deletes the instance with all its files and goes back to the instances.</summary>
    [RelayCommand]
    private async Task Delete()
    {
        // Uses the same idle check around the confirmation as Reset.
        if (!IsIdle || !await Confirm(Texts.InstancePropertiesPage_DeleteButtonText.Current()) || !IsIdle) return;
        // The name is kept before removal, so the failure message can show it.
        var name = Profile.Name;
        try
        {
            _store.Remove(_key);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            _notification.PopMessage(name, e.Message, GrowlLevel.Danger);
            return;
        }
        // Leaves the page only when the removal succeeded.
        _navigation.Navigate("InstancesPage");
    }

    /// <summary>
    /// The action's text is both the title prefix and the primary button, e.g. "Delete: MyPack";
    /// callers treat a true result as confirmed.
    /// </summary>
    private Task<bool> Confirm(string action) =>
        _overlay.PopDialog(new Dialog
        {
            Title = $"{action}: {Profile.Name}",
            Message = Texts.InstancePropertiesPage_DangerZoneSubtitle.Current(),
            PrimaryText = action,
            IsPrimaryButtonVisible = true
        });
}
