using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Controls;

public class PackageListItemTemplateSelector : ITemplateSelector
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
                PackageListItemBase.Header header => HeaderTemplate,
                PackageListItemBase.Entry entry => EntryTemplate,
                _ => throw new NotSupportedException()
            }
        )!;
}
