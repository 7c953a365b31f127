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
        VerticalAlignment = VerticalAlignment.Stretch;
        VerticalContentAlignment = VerticalAlignment.Stretch;
        var (thumbnail, name, author) = BindParts(this, new Image(), new TextBlock { TextWrapping = TextWrapping.Wrap, MaxLines = 2 });
        Content = new DockPanel
        {
            Children =
            {
                new Border { [DockPanel.DockProperty] = Dock.Top, Height = 72, CornerRadius = new CornerRadius(4), ClipToBounds = true, Child = thumbnail },
                new StackPanel { Margin = new Thickness(0, 6, 0, 0), Spacing = 2, Children = { name, author } }
            }
        };
    }

    /// <summary>
    /// What both package buttons share: <paramref name="button" /> stretched across with a padding
    /// of 6, the ExhibitModel's thumbnail filling <paramref name="thumbnail" />, its name in
    /// <paramref name="name" /> and its author in a dimmed small line, both trimmed.
    /// </summary>
    internal static (Image Thumbnail, TextBlock Name, TextBlock Author) BindParts(Button button, Image thumbnail, TextBlock name)
    {
        button.HorizontalAlignment = HorizontalAlignment.Stretch;
        button.HorizontalContentAlignment = HorizontalAlignment.Stretch;
        button.Padding = new Thickness(6);
        thumbnail.Stretch = Stretch.UniformToFill;
        thumbnail.Bind(ImageLoader.SourceProperty, new Binding("Thumbnail"));
        name.TextTrimming = TextTrimming.CharacterEllipsis;
        name.Bind(TextBlock.TextProperty, new Binding("ProjectName"));
        var author = new TextBlock { Opacity = 0.6, FontSize = 11, TextTrimming = TextTrimming.CharacterEllipsis };
        author.Bind(TextBlock.TextProperty, new Binding("Author"));
        return (thumbnail, name, author);
    }

    protected override Type StyleKeyOverride => typeof(Button);
}
