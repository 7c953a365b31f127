using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Markup.Xaml;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using LanguageManager = Polymerium.Avalonia.Languages.LanguageManager;

namespace Polymerium.Avalonia.Pages;

public class AccountsPage : Page
{
    public AccountsPage()
    {
        InitializeComponent(true);
    }

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.2.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
    }
}
