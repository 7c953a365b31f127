using System.CodeDom.Compiler;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Assets;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Components;

public class OobeWelcome : OobeStep
{
    public OobeWelcome()
    {
        InitializeComponent();
    }

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.2.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
