using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A package in the explorer's pending lists (its DataContext an ExhibitModel): a row with a small
/// thumbnail, the name and the author.
/// </summary>
public class ExhibitPendingPackageButton : Button
{
    public ExhibitPendingPackageButton()
    {
        Width = 220;
        var (thumbnail, name, author) = ExhibitPackageButton.BindParts(this, new Image { Width = 32, Height = 32 }, new TextBlock());
        Content = new DockPanel
        {
            HorizontalSpacing = 8,
            Children =
            {
                new Border { [DockPanel.DockProperty] = Dock.Left, CornerRadius = new CornerRadius(4), ClipToBounds = true, Child = thumbnail },
                new StackPanel { VerticalAlignment = VerticalAlignment.Center, Children = { name, author } }
            }
        };
    }

    protected override Type StyleKeyOverride => typeof(Button);
}
