using System.CodeDom.Compiler;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Huskui.Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Components;

public partial class PageHeaderBar : UserControl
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
}
