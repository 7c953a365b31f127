using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

/// <summary>
/// The builder names the other pieces call, each handing over to the piece that holds its body,
/// and the package row, whose body no piece holds.
/// </summary>
public partial class InstanceSetupPage
{
    /// <summary>
    /// What the builders written from compiled XAML take as their service provider: markup
    /// extensions find the application's resources through it, as they would in a loaded tree.
    /// </summary>
    private static IServiceProvider TemplateServices
    {
        get
        {
            var context = new XamlIlContext.Context<object>(null, [], null);
            if (Application.Current is { } app) context.PushParent(app);
            return context;
        }
    }

    private MenuFlyout BuildInstancePackageButtonFlyout() => BuildPackageContextFlyout(TemplateServices);

    private MenuFlyout BuildGroupHeaderContextFlyout() => BuildGroupContextFlyout(TemplateServices);

    private IDataTemplate BuildPackageListItemTemplate() => CreatePackageListItemTemplateSelector();

    private Control BuildPackageHeaderContent() => BuildGroupHeader();

    private Control BuildGroupInfo() => BuildGroupPresenter();

    private Control BuildRecipeGroupTemplate() => BuildRecipeGroupHeader(TemplateServices);

    private Control BuildCollectionGroupTemplate() => BuildCollectionGroupHeader(TemplateServices);

    private Control BuildInstanceReferenceView() => (Control)XamlClosure_110.Build_10(TemplateServices);

    private Control BuildStatusFilterItem() => (Control)XamlClosure_110.Build_11(TemplateServices)!;

    private Control BuildSourceFilterItem() => (Control)XamlClosure_110.Build_12(TemplateServices)!;

    private Control BuildTypeFilterItem() => (Control)XamlClosure_110.Build_13(TemplateServices)!;

    private Panel BuildFilterTagsPanel() => (Panel)XamlClosure_110.Build_14(TemplateServices)!;

    private Control BuildFilterTagItem() => (Control)XamlClosure_110.Build_15(TemplateServices)!;

    private Panel BuildPackageListPanel() => (Panel)XamlClosure_110.Build_16(TemplateServices)!;

    /// <summary>
    /// A package row: its card, dragged onto a collection to move it there, with the package
    /// menu; the card's retry, edit and remove buttons run the page's commands for the package.
    /// </summary>
    private Control BuildPackageEntryContent()
    {
        var button = new InstancePackageButton
        {
            Margin = new Thickness(0, 2), ContextFlyout = this.FindResource("InstancePackageButtonFlyout") as FlyoutBase
        };
        button.Bind(InstanceSetupDragSurface.DragItemProperty, new Binding());
        button.Bind(InstancePackageButton.RemoveCommandProperty, PageCommand("RemovePackageCommand"));
        button.Bind(InstancePackageButton.RefreshCommandProperty, PageCommand("RefreshPackageCommand"));
        button.Bind(InstancePackageButton.EditCommandProperty, PageCommand("EditPackageCommand"));
        return button;
    }
}
