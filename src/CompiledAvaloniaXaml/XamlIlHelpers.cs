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
    private static readonly IPropertyInfo SetterValue =
        new ClrPropertyInfo(nameof(Setter.Value), o => ((Setter)o).Value, (o, v) => ((Setter)o).Value = v, typeof(object));

    private static readonly IPropertyInfo ControlThemeBasedOn =
        new ClrPropertyInfo(nameof(ControlTheme.BasedOn), o => ((ControlTheme)o).BasedOn,
                            (o, v) => ((ControlTheme)o).BasedOn = (ControlTheme?)v, typeof(ControlTheme));

    private static readonly IPropertyInfo SymbolIconFontSize =
        new ClrPropertyInfo(nameof(SymbolIconExtension.FontSize), o => ((SymbolIconExtension)o).FontSize,
                            (o, v) => ((SymbolIconExtension)o).FontSize = (double?)v, typeof(double?));

    private static readonly IPropertyInfo RectHeight =
        new ClrPropertyInfo(nameof(Rect.Height), o => ((Rect)o).Height, null, typeof(double));

    private static readonly IPropertyInfo DragSurfaceTargetItems =
        new ClrPropertyInfo(nameof(InstanceSetupDragSurface.TargetItems),
                            o => ((InstanceSetupDragSurface)o).TargetItems, null,
                            typeof(System.Collections.Generic.IReadOnlyList<InstanceSetupDragSurface.TargetItem>));

    private static readonly ConcurrentDictionary<string, IPropertyInfo> Named = new();

    public static IPropertyInfo ins() => SetterValue;

    public static IPropertyInfo iok() => ControlThemeBasedOn;

    public static IPropertyInfo jfu() => SymbolIconFontSize;

    // Bounds.Height of the element itself (square thumbnails).
    public static IPropertyInfo ipj() => RectHeight;

    public static IPropertyInfo BoundsHeight() => RectHeight;

    // The drop targets the drag surface offers.
    public static IPropertyInfo ivd() => DragSurfaceTargetItems;

    // A modpack of the marketplace (ExhibitModel) and the page model's install command.
    public static IPropertyInfo ipl() => Property("Thumbnail");
    public static IPropertyInfo ipn() => Property("ProjectName");
    public static IPropertyInfo ipp() => Property("Summary");
    public static IPropertyInfo ipr() => Property("Author");
    public static IPropertyInfo ipt() => Property("Downloads");
    public static IPropertyInfo ipv() => Property("DownloadCount");
    public static IPropertyInfo ipx() => Property("UpdatedAt");
    public static IPropertyInfo ipz() => Property("UpdatedAtRaw");
    public static IPropertyInfo iqb() => Property("InstallLatestCommand");
    public static IPropertyInfo iqd() => Property("Tags");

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
    public static IPropertyInfo irm() => Property("Basic");
    public static IPropertyInfo irp() => Property("Thumbnail");
    public static IPropertyInfo irs() => Property("Source");
    public static IPropertyInfo irv() => Property("Name");
    public static IPropertyInfo iry() => Property("Loader");
    public static IPropertyInfo isb() => Property("Version");
    public static IPropertyInfo isd() => Property("Tags");
    public static IPropertyInfo isf() => Property("Count");
    public static IPropertyInfo ish() => Property("LastPlayedText");
    public static IPropertyInfo isk() => Property("IsPinned");

    // An album-style cover card: two backdrop colours, an image, a name, a type key and a mark.
    public static IPropertyInfo inv() => Property("StartColor");
    public static IPropertyInfo inx() => Property("EndColor");
    public static IPropertyInfo inz() => Property("Image");
    public static IPropertyInfo iob() => Property("Name");
    public static IPropertyInfo imk() => Property("TypeKey");
    public static IPropertyInfo ioe() => Property("IsVerified");

    // One dependency of an instance's package.
    public static IPropertyInfo ius() => Property("Thumbnail");
    public static IPropertyInfo iuu() => Property("Title");
    public static IPropertyInfo iuw() => Property("IsRequired");
    public static IPropertyInfo iuy() => Property("RefCount");
    public static IPropertyInfo ivb() => Property("ViewModel");
    public static IPropertyInfo itf() => Property("IsSelected");

    // A workspace file (WorkspaceFileModel) and InstanceWorkspacePageModel's commands and flag.
    public static IPropertyInfo lrx() => Property("Kind");
    public static IPropertyInfo ket() => Property("Name");
    public static IPropertyInfo kew() => Property("Path");
    public static IPropertyInfo lsa() => Property("Type");
    public static IPropertyInfo lsd() => Property("LastModified");
    public static IPropertyInfo lsg() => Property("Size");
    public static IPropertyInfo lsp() => Property("FullPath");
    public static IPropertyInfo lsi() => Property("ViewDiffCommand");
    public static IPropertyInfo lsk() => Property("PushCommand");
    public static IPropertyInfo lsm() => Property("PullCommand");
    public static IPropertyInfo lrf() => Property("PreferPull");
    public static IPropertyInfo lub() => Property("Path");
    public static IPropertyInfo lue() => Property("Type");
    public static IPropertyInfo luh() => Property("LastModified");
    public static IPropertyInfo ltu() => Property("IsDirectory");
    public static IPropertyInfo luk() => Property("Size");

    // A world of the instance (AssetWorldModel) and InstanceFilesPageModel's world lists, selected player and open command.
    public static IPropertyInfo kvs() => Property("Thumbnail");
    public static IPropertyInfo kvu() => Property("Title");
    public static IPropertyInfo kvy() => Property("Version");
    public static IPropertyInfo kwa() => Property("GameMode");
    public static IPropertyInfo kwc() => Property("Difficulty");
    public static IPropertyInfo kwe() => Property("IsHardcore");
    public static IPropertyInfo kwg() => Property("LastPlayed");
    public static IPropertyInfo kwi() => Property("FullPath");
    public static IPropertyInfo kwk() => Property("GameTime");
    public static IPropertyInfo kwm() => Property("Day");
    public static IPropertyInfo kwo() => Property("DayTime");
    public static IPropertyInfo kwq() => Property("AllowCommands");
    public static IPropertyInfo kws() => Property("Folder");
    public static IPropertyInfo kpz() => Property("OpenCommand");
    public static IPropertyInfo kwv() => Property("DataPacks");
    public static IPropertyInfo kwx() => Property("Count");
    public static IPropertyInfo kxm() => Property("Players");
    public static IPropertyInfo kxo() => Property("Count");
    public static IPropertyInfo kxr() => Property("SelectedPlayer");
    public static IPropertyInfo kxy() => Property("Statistics");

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
