/*
 * Resets the setup page's model when navigation leaves the page. Also builds the package list's
 * template selector, which gives header items and entry items their own content builders.
 */
using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data.Converters;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    public override void OnNavigatedFrom()
    {
        // A DataContext that is null or of another type skips the reset.
        if (DataContext is not InstanceSetupPageModel context) return;
        context.Reset();
    }

    /// <summary>
    /// The template lambdas ignore their arguments, so the built content comes only from the
    /// builder methods.
    /// </summary>
    private PackageListItemTemplateSelector CreatePackageListItemTemplateSelector() =>
        new()
        {
            HeaderTemplate =
                new FuncDataTemplate<PackageListItemBase.Header>((_, _) => BuildPackageHeaderContent()),
            EntryTemplate =
                new FuncDataTemplate<PackageListItemBase.Entry>((_, _) => BuildPackageEntryContent())
        };
}
