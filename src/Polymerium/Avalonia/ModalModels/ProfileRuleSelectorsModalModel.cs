using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ModalModels;

/// <summary>
/// ProfileRuleSelectorsModal's state: a rule's selectors (the rule modal's copy of them); a selector
/// is added and edited in a ProfileRuleSelectorModal.
/// </summary>
public partial class ProfileRuleSelectorsModalModel(
    ObservableCollection<ProfileRuleSelector> selectors,
    IReadOnlyList<PackageListItemBase.Entry> packages,
    OverlayService overlay) : ObservableObject
{
    public ObservableCollection<ProfileRuleSelector> Selectors => selectors;

    [RelayCommand]
    private void AddSelector() => Edit(new ProfileRuleSelector(), selectors.Add);

    /// <summary>The edited selector takes the place of this one, which stays as it was.</summary>
    [RelayCommand]
    private void EditSelector(ProfileRuleSelector selector) =>
        Edit(selector, edited => selectors[selectors.IndexOf(selector)] = edited);

    [RelayCommand]
    private void RemoveSelector(ProfileRuleSelector selector) => selectors.Remove(selector);

    private void Edit(ProfileRuleSelector selector, Action<ProfileRuleSelector> done) =>
        overlay.PopModal(new ProfileRuleSelectorModal { DataContext = new ProfileRuleSelectorModalModel(selector, packages, overlay, done) });
}
