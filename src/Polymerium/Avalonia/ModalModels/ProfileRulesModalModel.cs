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
/// ProfileRulesModal's state: an instance's rules in the order deploy tries them; a rule is added
/// and edited in a ProfileRuleModal, and each change is handed to <paramref name="save" />.
/// </summary>
public partial class ProfileRulesModalModel(
    ObservableCollection<ProfileRule> rules,
    IReadOnlyList<PackageListItemBase.Entry> packages,
    OverlayService overlay,
    Action save) : ObservableObject
{
    public ObservableCollection<ProfileRule> Rules => rules;

    [RelayCommand]
    private void AddRule() => Edit(new ProfileRule(), rules.Add);

    /// <summary>Edits the rule; once saved its row is put back, showing what changed.</summary>
    [RelayCommand]
    private void EditRule(ProfileRule rule) => Edit(rule, edited => rules[rules.IndexOf(edited)] = edited);

    [RelayCommand]
    private void RemoveRule(ProfileRule rule)
    {
        rules.Remove(rule);
        save();
    }

    private void Edit(ProfileRule rule, Action<ProfileRule> done) =>
        overlay.PopModal(new ProfileRuleModal
        {
            DataContext = new ProfileRuleModalModel(rule, packages, overlay, edited =>
            {
                done(edited);
                save();
            })
        });
}
