using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls.Templates;
using Avalonia.Markup.Xaml;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.ModalModels;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Modals;

public class MigrateModal : Huskui.Avalonia.Controls.Modal
{
    public MigrateModal()
    {
        InitializeComponent();
    }

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.2.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
