using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Models;

/// <summary>A row of an instance's package list: a group's header or a package.</summary>
public abstract partial class PackageListItemBase : ObservableObject
{
    public class Header(InstancePackageGroupModel group) : PackageListItemBase
    {
        public InstancePackageGroupModel Group { get; } = group;
        public ObservableCollection<Entry> Packages => Group.Packages;

        /// <summary>What the modpack group counts: the packages the modpack brings.</summary>
        public ObservableCollection<Entry> RecipeSummaries => Group.Packages;
    }

    /// <summary>
    /// One package of the instance, as its card (an InstancePackageModel, Info being the fetched
    /// <see cref="InstancePackageInfoModel" />, null until fetched or when fetching failed) and its
    /// menu show it; switching <see cref="InstancePackageModel.IsEnabled" /> writes it to the
    /// profile through the owner.
    /// </summary>
    public partial class Entry : InstancePackageModel
    {
        public Entry(InstancePackage package, Action<Entry> changed)
        {
            Package = package;
            IsEnabled = package.IsEnabled;
            PropertyChanged += (_, e) =>
            {
                if (e.PropertyName != nameof(IsEnabled) || Package.IsEnabled == IsEnabled) return;
                Package.IsEnabled = IsEnabled;
                changed(this);
            };
        }

        public InstancePackage Package { get; }

        public InstancePackageInfoModel? Project => Info as InstancePackageInfoModel;

        /// <summary>The pinned version once its name is known, else the auto marker.</summary>
        [ObservableProperty]
        public partial object Version { get; set; } = new InstancePackageUnspecifiedVersionModel();

        public bool IsUserAdded => Package.Source is null;
        public bool IsUpdateHeld => Package.VersionId is not null;
        public IReadOnlyList<string> Tags => Package.Tags;
        public ResourceKind? Kind => Project?.Kind;
        public bool CanMoveToCollection => IsUserAdded;
        public bool CanRemoveFromCollection => Package.Collection is not null;

        /// <summary>Packages of the modpack go with the modpack's version; only the user's own are removed one by one.</summary>
        public bool IsRemovable => IsUserAdded;

        public void Refresh()
        {
            OnPropertyChanged(nameof(CanMoveToCollection));
            OnPropertyChanged(nameof(CanRemoveFromCollection));
            IsEnabled = Package.IsEnabled;
        }
    }
}
