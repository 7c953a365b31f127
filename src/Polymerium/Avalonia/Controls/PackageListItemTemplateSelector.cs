using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Controls;

public class PackageListItemTemplateSelector : IDataTemplate
{
    /// <summary>
    /// Either template may be left null; Select then returns null for that item type.
    /// </summary>
    public IDataTemplate? HeaderTemplate { get; set; }
    public IDataTemplate? EntryTemplate { get; set; }

    /// <summary>
    /// Any item that is neither a Header nor an Entry throws NotSupportedException rather than
    /// falling back to a default template.
    /// </summary>
    public IDataTemplate? Select(object? param, Control container)
        => (param switch
            {
                PackageListItemBase.Header => HeaderTemplate,
                PackageListItemBase.Entry => EntryTemplate,
                _ => throw new NotSupportedException()
            }
        )!;

    // Avalonia 12 has no template selector interface: the selector is the list's data template
    // itself, building each item with the template that Select picks for it.
    public bool Match(object? data) => data is PackageListItemBase.Header or PackageListItemBase.Entry;

    public Control? Build(object? param) => Select(param, null!)?.Build(param);
}
