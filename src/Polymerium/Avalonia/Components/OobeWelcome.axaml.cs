using System.CodeDom.Compiler;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Assets;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Components;

public partial class OobeWelcome : OobeStep
{
    public OobeWelcome()
    {
        InitializeComponent();
    }
}
