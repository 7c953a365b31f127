using System.CodeDom.Compiler;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Mvvm;
using CommunityToolkit.Mvvm.Input;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Components;

public class PageHeaderBar : UserControl
{
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<PageHeaderBar, string>(nameof(Title), string.Empty);

    public PageHeaderBar()
    {
        InitializeComponent();
    }

    public string Title
    {
        get => GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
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
