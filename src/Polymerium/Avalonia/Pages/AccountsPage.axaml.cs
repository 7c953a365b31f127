using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Markup.Xaml;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class AccountsPage : Page
{
    public AccountsPage()
    {
        InitializeComponent(true);
    }
}
