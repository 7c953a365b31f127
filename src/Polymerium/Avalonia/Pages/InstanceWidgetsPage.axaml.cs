/*
 * Code-behind for a subpage whose controls and layout come entirely from its paired XAML markup.
 */
using FluentIcons.Common;
using Huskui.Avalonia;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Widgets;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceWidgetsPage : Subpage
{
    public InstanceWidgetsPage()
    {
        // Builds the controls declared in the page's XAML onto this instance.
        InitializeComponent();
    }
}
