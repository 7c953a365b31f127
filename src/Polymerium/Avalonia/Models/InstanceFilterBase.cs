using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Polymerium.Avalonia.Models;

/// <summary>
/// A group of filter options on InstancesPage. An instance passes when no option is selected or
/// when it has the value of a selected one.
/// </summary>
/// <param name="Name">The group's text key.</param>
public abstract class InstanceFilterBase(string name)
{
    public string Name { get; } = name;

    public ObservableCollection<FilterOptionModel> Options { get; } = [];

    public bool IsActive => Options.Any(x => x.IsSelected);

    public bool Matches(InstanceCardModel instance)
    {
        var selected = Options.Where(x => x.IsSelected).Select(x => x.Name).ToList();
        return selected.Count == 0 || ValuesOf(instance).Any(selected.Contains);
    }

    protected abstract IEnumerable<string> ValuesOf(InstanceCardModel instance);

    /// <summary>One option per value the instances have, keeping the options that were selected.</summary>
    public void Update(IEnumerable<InstanceCardModel> instances, Action<FilterOptionModel> added)
    {
        var values = instances.SelectMany(ValuesOf).Distinct().Order(StringComparer.OrdinalIgnoreCase).ToList();
        foreach (var stale in Options.Where(x => !values.Contains(x.Name)).ToList()) Options.Remove(stale);
        for (var i = 0; i < values.Count; i++)
        {
            if (i < Options.Count && Options[i].Name == values[i]) continue;
            var option = new FilterOptionModel(values[i]);
            Options.Insert(i, option);
            added(option);
        }
    }
}

public class LoaderFilter() : InstanceFilterBase(LanguageManager.Keys.InstancesPage_FilterLoaderLabel)
{
    protected override IEnumerable<string> ValuesOf(InstanceCardModel instance) => [instance.Basic.LoaderLabel];
}

public class GameVersionFilter() : InstanceFilterBase(LanguageManager.Keys.InstanceSetupPage_VersionLabelText)
{
    protected override IEnumerable<string> ValuesOf(InstanceCardModel instance) => [instance.Basic.Version];
}

public class TagFilter() : InstanceFilterBase(LanguageManager.Keys.InstancesPage_FilterTagsLabel)
{
    protected override IEnumerable<string> ValuesOf(InstanceCardModel instance) => instance.Tags;
}

/// <param name="Name">The value instances are matched by, shown as the text of a key or as it is.</param>
public partial class FilterOptionModel(string name) : ObservableObject
{
    public string Name { get; } = name;

    [ObservableProperty]
    public partial bool IsSelected { get; set; }
}
