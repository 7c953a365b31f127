/*
 * Builds the fixed set of six feature cards shown by this onboarding step, each pairing an icon
 * with a localized title and description. The constructor fills the list once, after the markup is
 * loaded, and exposes it through a read-only direct property that the view can bind to. The list
 * is never replaced afterwards.
 */
using System.Collections.Generic;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Components;

public partial class OobeFeatures : OobeStep
{
    public OobeFeatures()
    {
        InitializeComponent();
        // This runs after InitializeComponent, so any bindings created from the markup already
        // exist. They receive the list through the change notification that the setter raises.
        Features = CreateFeatures();
    }

    /// <summary>
    /// The property is registered with a getter only and no setter, so bindings can read Features
    /// but cannot write it. The value lives in the property's own backing field.
    /// </summary>
    public static readonly global::Avalonia.DirectProperty<OobeFeatures, IReadOnlyList<OobeFeatureModel>>
        FeaturesProperty =
            global::Avalonia.AvaloniaProperty.RegisterDirect<OobeFeatures, IReadOnlyList<OobeFeatureModel>>(
                nameof(Features),
                o => o.Features);

    public IReadOnlyList<OobeFeatureModel> Features
    {
        get => field;
        // SetAndRaise stores the value and raises a change notification when the value differs.
        // Keeping the setter private means only this class assigns the list.
        private set => SetAndRaise(FeaturesProperty, ref field, value);
    }

    /// <summary>
    /// Each title and description is resolved through Current() while the list is being built. The
    /// text is therefore taken once, when the constructor runs.
    /// </summary>
    private static IReadOnlyList<OobeFeatureModel> CreateFeatures()
    {
        return
        [
            new OobeFeatureModel
            {
                Icon = Symbol.BranchFork,
                Title = LanguageManager.Instance.OobeFeatures_GitIntegration_Title.Current(),
                Description = LanguageManager.Instance.OobeFeatures_GitIntegration_Description.Current()
            },
            new OobeFeatureModel
            {
                Icon = Symbol.Archive,
                Title = LanguageManager.Instance.OobeFeatures_PortableMetadata_Title.Current(),
                Description = LanguageManager.Instance.OobeFeatures_PortableMetadata_Description.Current()
            },
            new OobeFeatureModel
            {
                Icon = Symbol.WindowMultiple,
                Title = LanguageManager.Instance.OobeFeatures_MultiRepository_Title.Current(),
                Description = LanguageManager.Instance.OobeFeatures_MultiRepository_Description.Current()
            },
            new OobeFeatureModel
            {
                Icon = Symbol.Search,
                Title = LanguageManager.Instance.OobeFeatures_SmartResource_Title.Current(),
                Description = LanguageManager.Instance.OobeFeatures_SmartResource_Description.Current()
            },
            new OobeFeatureModel
            {
                Icon = Symbol.ShieldCheckmark,
                Title = LanguageManager.Instance.OobeFeatures_IntegrityCheck_Title.Current(),
                Description = LanguageManager.Instance.OobeFeatures_IntegrityCheck_Description.Current()
            },
            new OobeFeatureModel
            {
                Icon = Symbol.Heart,
                Title = LanguageManager.Instance.OobeFeatures_OneClick_Title.Current(),
                Description = LanguageManager.Instance.OobeFeatures_OneClick_Description.Current()
            }
        ];
    }
}
