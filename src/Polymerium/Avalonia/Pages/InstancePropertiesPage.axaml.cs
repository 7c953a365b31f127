/*
 * Code-behind for a Subpage whose constructor only loads the layout declared in its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstancePropertiesPage : Controls.Subpage
{
    public InstancePropertiesPage()
    {
        InitializeComponent();
    }
}
