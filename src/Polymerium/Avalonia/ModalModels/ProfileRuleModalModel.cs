using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ModalModels;

/// <summary>
/// ProfileRuleModal's state: the rule's selectors (edited in a ProfileRuleSelectorsModal),
/// destination, skipping and normalizing, kept apart from the rule until Save writes them to it and
/// hands it to <paramref name="save" />.
/// </summary>
public partial class ProfileRuleModalModel(
    ProfileRule rule,
    IReadOnlyList<PackageListItemBase.Entry> packages,
    OverlayService overlay,
    Action<ProfileRule> save) : ObservableObject
{
    public ObservableCollection<ProfileRuleSelector> Selectors { get; } = new(rule.Selectors);

    [ObservableProperty]
    public partial string? Destination { get; set; } = rule.Destination;

    [ObservableProperty]
    public partial bool Skipping { get; set; } = rule.Skipping;

    [ObservableProperty]
    public partial bool Normalizing { get; set; } = rule.Normalizing;

    /// <summary>A preset fills in the folder its kind of content goes in.</summary>
    [RelayCommand]
    private void ApplyPreset(string folder) => Destination = folder;

    [RelayCommand]
    private void EditSelectors() =>
        overlay.PopModal(new ProfileRuleSelectorsModal { DataContext = new ProfileRuleSelectorsModalModel(Selectors, packages, overlay) });

    [RelayCommand]
    private void Save(Modal modal)
    {
        rule.Selectors = Selectors.ToList();
        rule.Destination = string.IsNullOrWhiteSpace(Destination) ? null : Destination.Trim();
        rule.Skipping = Skipping;
        rule.Normalizing = Normalizing;
        save(rule);
        modal.Dismiss();
    }
}
