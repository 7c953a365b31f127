/*
 * Defines a button that carries an instance entry's display data (title, cover, signature, version
 * and loader tags, progress, last-played time) and its state flags as Avalonia styled properties,
 * so templates and styles can bind to and restyle them. Each CLR property only reads and writes
 * its registered property through GetValue and SetValue. The constructor holds the only logic:
 * when the actual theme variant changes and no cover is set, it fills Cover with a dark or light
 * cube mask from AssetsMarkManager.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Media;
using Avalonia.Styling;
using Huskui.Avalonia.Controls;
using Polymerium.App.Facilities;

namespace Polymerium.App.Views.Controls;

/// <summary>
/// Declares the Active pseudo-class so styles can target it.
/// </summary>
[PseudoClasses(Huskui.Avalonia.Primitives.PseudoClasses.Active)]
public class InstanceEntryButton : Button
{
    /// <summary>
    /// No default is given, so Title starts as null even though the CLR type is non-nullable
    /// string.
    /// </summary>
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<InstanceEntryButton, string>(nameof(Title));

    public static readonly StyledProperty<IImage?> CoverProperty =
        AvaloniaProperty.Register<InstanceEntryButton, IImage?>(nameof(Cover));

    public static readonly StyledProperty<string> SignatureProperty =
        AvaloniaProperty.Register<InstanceEntryButton, string>(nameof(Signature));

    /// <summary>
    /// Registered without a default or coercion, so Progress starts at 0 and no range is enforced
    /// here.
    /// </summary>
    public static readonly StyledProperty<double> ProgressProperty =
        AvaloniaProperty.Register<InstanceEntryButton, double>(nameof(Progress));

    public static readonly StyledProperty<string?> VersionTagProperty =
        AvaloniaProperty.Register<InstanceEntryButton, string?>(nameof(VersionTag));

    public static readonly StyledProperty<string?> ModLoaderTagProperty =
        AvaloniaProperty.Register<InstanceEntryButton, string?>(nameof(ModLoaderTag));

    public static readonly StyledProperty<bool> IsPinnedProperty =
        AvaloniaProperty.Register<InstanceEntryButton, bool>(nameof(IsPinned));

    public static readonly StyledProperty<bool> IsRunningProperty =
        AvaloniaProperty.Register<InstanceEntryButton, bool>(nameof(IsRunning));

    public static readonly StyledProperty<bool> IsInstallingProperty =
        AvaloniaProperty.Register<InstanceEntryButton, bool>(nameof(IsInstalling));

    public static readonly StyledProperty<bool> IsUpdatingProperty =
        AvaloniaProperty.Register<InstanceEntryButton, bool>(nameof(IsUpdating));

    public static readonly StyledProperty<bool> IsPreparingProperty =
        AvaloniaProperty.Register<InstanceEntryButton, bool>(nameof(IsPreparing));

    /// <summary>
    /// Null by default.
    /// </summary>
    public static readonly StyledProperty<DateTimeOffset?> LastPlayedProperty =
        AvaloniaProperty.Register<InstanceEntryButton, DateTimeOffset?>(nameof(LastPlayed));

    public InstanceEntryButton()
    {
        // Cover stays null until this event first fires, because nothing else sets a placeholder.
        ActualThemeVariantChanged += (_, _) =>
        {
            // A non-null Cover is left alone, so a cover set or bound elsewhere is not replaced. A
            // mask placed here also counts as set, so later theme changes keep it.
            if (Cover is null)
            {
                // Only the Dark variant picks the dark mask. Light and any other variant get the
                // light one.
                var image = ThemeVariant.Dark == ActualThemeVariant
                                ? AssetsMarkManager.Get(AssetsMarkManager.Keys.CubeMaskDark)
                                : AssetsMarkManager.Get(AssetsMarkManager.Keys.CubeMaskLight);
                Cover = image;
            }
        };
    }

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public IImage? Cover
    {
        get => GetValue(CoverProperty);
        set => SetValue(CoverProperty, value);
    }

    public string Signature
    {
        get => GetValue(SignatureProperty);
        set => SetValue(SignatureProperty, value);
    }

    public double Progress
    {
        get => GetValue(ProgressProperty);
        set => SetValue(ProgressProperty, value);
    }

    public string? VersionTag
    {
        get => GetValue(VersionTagProperty);
        set => SetValue(VersionTagProperty, value);
    }

    public string? ModLoaderTag
    {
        get => GetValue(ModLoaderTagProperty);
        set => SetValue(ModLoaderTagProperty, value);
    }

    public bool IsPinned
    {
        get => GetValue(IsPinnedProperty);
        set => SetValue(IsPinnedProperty, value);
    }

    public bool IsRunning
    {
        get => GetValue(IsRunningProperty);
        set => SetValue(IsRunningProperty, value);
    }

    public bool IsInstalling
    {
        get => GetValue(IsInstallingProperty);
        set => SetValue(IsInstallingProperty, value);
    }

    public bool IsPreparing
    {
        get => GetValue(IsPreparingProperty);
        set => SetValue(IsPreparingProperty, value);
    }

    public DateTimeOffset? LastPlayed
    {
        get => GetValue(LastPlayedProperty);
        set => SetValue(LastPlayedProperty, value);
    }

    public bool IsUpdating
    {
        get => GetValue(IsUpdatingProperty);
        set => SetValue(IsUpdatingProperty, value);
    }
}
