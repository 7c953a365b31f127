using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using FluentIcons.Common;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Controls.DataTemplates;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    private static readonly System.Uri RowTemplate = new("avares://Polymerium/Polymerium/Avalonia/Pages/InstanceFilesPage.FileRow.axaml");

    /// <summary>
    /// Holds no logic of its own; layout, bindings and selection are declared in the XAML against
    /// InstanceFilesPageModel.
    /// </summary>
    public InstanceFilesPage()
    {
        // Loads the XAML; its controls and bindings exist only after this call.
        InitializeComponent();
        // The file row (InstanceFilesPage.FileRow.axaml) is the template of every InstanceFileRowEntry shown here.
        DataTemplates.Add((IDataTemplate)AvaloniaXamlLoader.Load(RowTemplate));
        // The world picked alone (SelectedWorld) is shown with its details.
        DataTemplates.Add(new FuncDataTemplate<AssetWorldModel>((_, _) => (Control)XamlClosure_97.Build_23(null!)));
    }
}
