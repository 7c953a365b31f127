using System;
using System.Collections.Concurrent;
using System.Reflection;
using Avalonia;
using Avalonia.Data.Core;
using Avalonia.Styling;
using FluentIcons.Avalonia.Markup;
using Polymerium.Avalonia.Controls;

/// <summary>
/// The property descriptions that the compiled-XAML builders put into their binding paths and
/// hand to markup extensions as target property. Each name stands for the property that its
/// callers bind or set; a data property is read by name from whatever object the path reaches,
/// so a template works with any DataContext that has a property of that name.
/// </summary>
public static class XamlIlHelpers
{
    // Targets of markup extensions: Setter.Value, ControlTheme.BasedOn, SymbolIconExtension.FontSize.
    private static readonly IPropertyInfo SetterValueInfo =
        new ClrPropertyInfo(nameof(Setter.Value), o => ((Setter)o).Value, (o, v) => ((Setter)o).Value = v, typeof(object));

    private static readonly IPropertyInfo ControlThemeBasedOnInfo =
        new ClrPropertyInfo(nameof(ControlTheme.BasedOn), o => ((ControlTheme)o).BasedOn,
                            (o, v) => ((ControlTheme)o).BasedOn = (ControlTheme?)v, typeof(ControlTheme));

    private static readonly IPropertyInfo SymbolIconFontSizeInfo =
        new ClrPropertyInfo(nameof(SymbolIconExtension.FontSize), o => ((SymbolIconExtension)o).FontSize,
                            (o, v) => ((SymbolIconExtension)o).FontSize = (double?)v, typeof(double?));

    private static readonly IPropertyInfo RectHeight =
        new ClrPropertyInfo(nameof(Rect.Height), o => ((Rect)o).Height, null, typeof(double));

    private static readonly IPropertyInfo DragSurfaceTargetItems =
        new ClrPropertyInfo(nameof(InstanceSetupDragSurface.TargetItems),
                            o => ((InstanceSetupDragSurface)o).TargetItems, null,
                            typeof(System.Collections.Generic.IReadOnlyList<InstanceSetupDragSurface.TargetItem>));

    private static readonly ConcurrentDictionary<string, IPropertyInfo> Named = new();

    public static IPropertyInfo SetterValue() => SetterValueInfo;

    public static IPropertyInfo ControlThemeBasedOn() => ControlThemeBasedOnInfo;

    public static IPropertyInfo SymbolIconFontSize() => SymbolIconFontSizeInfo;

    // Bounds.Height of the element itself (square thumbnails).
    public static IPropertyInfo BoundsHeight() => RectHeight;

    // The drop targets the drag surface offers.
    public static IPropertyInfo TargetItems() => DragSurfaceTargetItems;

    // A modpack of the marketplace (ExhibitModel) and the page model's install command.
    public static IPropertyInfo ProjectName() => Property("ProjectName");
    public static IPropertyInfo Summary() => Property("Summary");
    public static IPropertyInfo Downloads() => Property("Downloads");
    public static IPropertyInfo DownloadCount() => Property("DownloadCount");
    public static IPropertyInfo UpdatedAt() => Property("UpdatedAt");
    public static IPropertyInfo UpdatedAtRaw() => Property("UpdatedAtRaw");
    public static IPropertyInfo InstallLatestCommand() => Property("InstallLatestCommand");

    // A package of an instance: its fetched info, and the entry of the instance's setup under it.
    public static IPropertyInfo Thumbnail() => Property("Thumbnail");
    public static IPropertyInfo Entry() => Property("Entry");
    public static IPropertyInfo IsUserAdded() => Property("IsUserAdded");
    public static IPropertyInfo IsUpdateHeld() => Property("IsUpdateHeld");
    public static IPropertyInfo IsEnabled() => Property("IsEnabled");
    public static IPropertyInfo Kind() => Property("Kind");
    public static IPropertyInfo Name() => Property("Name");
    public static IPropertyInfo Author() => Property("Author");
    public static IPropertyInfo Tags() => Property("Tags");
    public static IPropertyInfo Count() => Property("Count");
    public static IPropertyInfo Version() => Property("Version");

    // An instance's entry card: its basic facts, tags, last-played text and pinned mark.
    public static IPropertyInfo Basic() => Property("Basic");
    public static IPropertyInfo Source() => Property("Source");
    public static IPropertyInfo Loader() => Property("Loader");
    public static IPropertyInfo LastPlayedText() => Property("LastPlayedText");
    public static IPropertyInfo IsPinned() => Property("IsPinned");

    // An album-style cover card: two backdrop colours, an image, a name, a type key and a mark.
    public static IPropertyInfo StartColor() => Property("StartColor");
    public static IPropertyInfo EndColor() => Property("EndColor");
    public static IPropertyInfo Image() => Property("Image");
    public static IPropertyInfo TypeKey() => Property("TypeKey");
    public static IPropertyInfo IsVerified() => Property("IsVerified");

    // One dependency of an instance's package.
    public static IPropertyInfo Title() => Property("Title");
    public static IPropertyInfo IsRequired() => Property("IsRequired");
    public static IPropertyInfo RefCount() => Property("RefCount");
    public static IPropertyInfo ViewModel() => Property("ViewModel");
    public static IPropertyInfo IsSelected() => Property("IsSelected");

    // A workspace file (WorkspaceFileModel) and InstanceWorkspacePageModel's commands and flag.
    public static IPropertyInfo Path() => Property("Path");
    public static IPropertyInfo Type() => Property("Type");
    public static IPropertyInfo LastModified() => Property("LastModified");
    public static IPropertyInfo Size() => Property("Size");
    public static IPropertyInfo FullPath() => Property("FullPath");
    public static IPropertyInfo ViewDiffCommand() => Property("ViewDiffCommand");
    public static IPropertyInfo PushCommand() => Property("PushCommand");
    public static IPropertyInfo PullCommand() => Property("PullCommand");
    public static IPropertyInfo PreferPull() => Property("PreferPull");
    public static IPropertyInfo IsDirectory() => Property("IsDirectory");

    // A world of the instance (AssetWorldModel) and InstanceFilesPageModel's world lists, selected player and open command.
    public static IPropertyInfo GameMode() => Property("GameMode");
    public static IPropertyInfo Difficulty() => Property("Difficulty");
    public static IPropertyInfo IsHardcore() => Property("IsHardcore");
    public static IPropertyInfo LastPlayed() => Property("LastPlayed");
    public static IPropertyInfo GameTime() => Property("GameTime");
    public static IPropertyInfo Day() => Property("Day");
    public static IPropertyInfo DayTime() => Property("DayTime");
    public static IPropertyInfo AllowCommands() => Property("AllowCommands");
    public static IPropertyInfo Folder() => Property("Folder");
    public static IPropertyInfo OpenCommand() => Property("OpenCommand");
    public static IPropertyInfo DataPacks() => Property("DataPacks");
    public static IPropertyInfo Players() => Property("Players");
    public static IPropertyInfo SelectedPlayer() => Property("SelectedPlayer");
    public static IPropertyInfo Statistics() => Property("Statistics");

    private static IPropertyInfo Property(string name) => Named.GetOrAdd(name, ByName);

    /// <summary>
    /// A public instance property found by name on the runtime type of the object it is asked
    /// about; an object without it reads as unset, so the binding shows its fallback.
    /// </summary>
    private static IPropertyInfo ByName(string name)
    {
        var properties = new ConcurrentDictionary<Type, PropertyInfo?>();
        PropertyInfo? Find(object target) =>
            properties.GetOrAdd(target.GetType(), t => t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance));
        return new ClrPropertyInfo(name,
                                   target => Find(target) is { CanRead: true } property
                                                 ? property.GetValue(target)
                                                 : AvaloniaProperty.UnsetValue,
                                   (target, value) =>
                                   {
                                       if (Find(target) is { CanWrite: true } property) property.SetValue(target, value);
                                   },
                                   typeof(object));
    }
}
