using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A package in the explorer's pending lists (its DataContext an ExhibitModel): a row with a small
/// thumbnail, the name and the author.
/// </summary>
public class ExhibitPendingPackageButton : Button
{
    public ExhibitPendingPackageButton()
    {
        HorizontalAlignment = HorizontalAlignment.Stretch;
        HorizontalContentAlignment = HorizontalAlignment.Stretch;
        Padding = new Thickness(6);
        Width = 220;
        var thumbnail = new Image { Width = 32, Height = 32, Stretch = Stretch.UniformToFill };
        thumbnail.Bind(ImageLoader.SourceProperty, new Binding("Thumbnail"));
        var name = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        name.Bind(TextBlock.TextProperty, new Binding("ProjectName"));
        var author = new TextBlock { Opacity = 0.6, FontSize = 11, TextTrimming = TextTrimming.CharacterEllipsis };
        author.Bind(TextBlock.TextProperty, new Binding("Author"));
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
