/*
 * Edits one profile rule selector in a modal. It starts from the given selector's values and lets
 * the user pick a package from the supplied entries through an overlay dialog. On Save it passes a
 * newly built selector to the callback, then dismisses the modal. Pick only fills Label and
 * ProjectId, while Save reads Type, Kind, Label and ProjectId as they stand, so the values of the
 * branch not chosen are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.ModalModels;

/// <summary>
/// ProfileRuleSelectorModal's state: the selector's type and either the package picked from the
/// instance's packages (Pref) or the kind; Save hands a selector made of them to <paramref name="save" />.
/// </summary>
public partial class ProfileRuleSelectorModalModel(
    ProfileRuleSelector selector,
    IReadOnlyList<PackageListItemBase.Entry> packages,
    OverlayService overlay,
    Action<ProfileRuleSelector> save) : ObservableObject
{
    /// <summary>
    /// Every enum value, sorted by underlying value, for the type and kind pickers.
    /// </summary>
    public IReadOnlyList<SelectorType> Types { get; } = Enum.GetValues<SelectorType>();
    public IReadOnlyList<ResourceKind> Kinds { get; } = Enum.GetValues<ResourceKind>();

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsPref))]
    public partial SelectorType Type { get; set; } = selector.Type;

    public bool IsPref => Type == SelectorType.Pref;

    [ObservableProperty]
    public partial ResourceKind? Kind { get; set; } = selector.Kind;

    /// <summary>The picked package's repository label and project.</summary>
    public string? Label { get; private set; } = selector.Label;

    [ObservableProperty]
    public partial string? ProjectId { get; private set; } = selector.ProjectId;

    [RelayCommand]
    private async Task Pick()
    {
        // Names line up with packages by index, so SelectedIndex maps straight back to an entry;
        // the project id stands in when an entry has no project.
        var list = new ListBox
        {
            MinHeight = 64, MaxHeight = 320, ItemsSource = packages.Select(e => e.Project?.Name ?? e.Package.ProjectId).ToList()
        };
        var dialog = new Dialog
        {
            Title = LanguageManager.Instance.ProfileRuleSelectorModal_PickButtonText.Current(), Width = 420,
            IsPrimaryButtonVisible = true, Content = list
        };
        // Cancelling, or confirming with nothing chosen (index -1), keeps the previous pick.
        if (!await overlay.PopDialog(dialog) || list.SelectedIndex < 0) return;
        Label = packages[list.SelectedIndex].Package.Label;
        ProjectId = packages[list.SelectedIndex].Package.ProjectId;
    }

    [RelayCommand]
    private void Save(Modal modal)
    {
        // A Pref selector carries no Kind, and any other type carries no Label or ProjectId,
        // whatever those properties hold.
        save(IsPref
            ? new ProfileRuleSelector { Type = Type, Label = Label, ProjectId = ProjectId }
            : new ProfileRuleSelector { Type = Type, Kind = Kind });
        modal.Dismiss();
    }
}
