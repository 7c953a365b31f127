using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using FluentIcons.Common;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Controls.DataTemplates;
using Polymerium.Avalonia.PageModels;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    /// <summary>
    /// Holds no logic of its own; layout, bindings and selection are declared in the XAML against
    /// InstanceFilesPageModel.
    /// </summary>
    public InstanceFilesPage()
    {
        // Loads the XAML; its controls and bindings exist only after this call.
        InitializeComponent();
    }
}
