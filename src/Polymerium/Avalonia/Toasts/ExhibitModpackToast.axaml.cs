using System.ComponentModel.Design;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Toasts;

/// <summary>
/// The paired XAML binds header, release tag and stats; each version of the list is a row built
/// by <see cref="XamlClosure_135.Build_8" />.
/// </summary>
public partial class ExhibitModpackToast : Toast
{
    public ExhibitModpackToast()
    {
        InitializeComponent();
        VersionBox.ItemTemplate =
            new FuncDataTemplate<ExhibitVersionModel>((_, _) => (Control)XamlClosure_135.Build_8(new ServiceContainer()));
    }
}
