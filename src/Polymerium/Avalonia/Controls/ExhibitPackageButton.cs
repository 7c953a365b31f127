using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A package among the explorer's search results (its DataContext an ExhibitModel): a tile with
/// the thumbnail, the name and the author.
/// </summary>
public class ExhibitPackageButton : Button
{
    public ExhibitPackageButton()
    {
        HorizontalAlignment = HorizontalAlignment.Stretch;
        VerticalAlignment = VerticalAlignment.Stretch;
        HorizontalContentAlignment = HorizontalAlignment.Stretch;
        VerticalContentAlignment = VerticalAlignment.Stretch;
        Padding = new Thickness(6);
        var thumbnail = new Image { Stretch = Stretch.UniformToFill };
        thumbnail.Bind(ImageLoader.SourceProperty, new Binding("Thumbnail"));
        var name = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis, TextWrapping = TextWrapping.Wrap, MaxLines = 2 };
        name.Bind(TextBlock.TextProperty, new Binding("ProjectName"));
        var author = new TextBlock { Opacity = 0.6, FontSize = 11, TextTrimming = TextTrimming.CharacterEllipsis };
        author.Bind(TextBlock.TextProperty, new Binding("Author"));
        Content = new DockPanel
        {
            Children =
            {
                new Border { [DockPanel.DockProperty] = Dock.Top, Height = 72, CornerRadius = new CornerRadius(4), ClipToBounds = true, Child = thumbnail },
                new StackPanel { Margin = new Thickness(0, 6, 0, 0), Spacing = 2, Children = { name, author } }
            }
        };
    }

    protected override Type StyleKeyOverride => typeof(Button);
}
