using System;
using System.Collections.Generic;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.Widgets;

namespace Polymerium.Avalonia.ViewModels;

/// <summary>
/// The instance's widgets; pinning one (its type name kept in the profile's PinnedWidgets) puts
/// it on the instance's home page.
/// </summary>
public class InstanceWidgetsViewModel
{
    public InstanceWidgetsViewModel(string key, InstanceStore store, IServiceProvider provider)
    {
        var profile = store[key];
        Widgets = WidgetBase.CreateAll(new WidgetContext(provider, key));
        foreach (var widget in Widgets)
        {
            widget.IsPinned = widget.SlimTemplate != null && profile.PinnedWidgets.Contains(widget.GetType().Name);
            widget.PropertyChanged += (_, e) =>
            {
                if (e.Property != WidgetBase.IsPinnedProperty) return;
                profile.PinnedWidgets.Remove(widget.GetType().Name);
                if (widget.IsPinned) profile.PinnedWidgets.Add(widget.GetType().Name);
                store.Save(key);
            };
        }
    }

    public IReadOnlyList<WidgetBase> Widgets { get; }
}
