/*
 * Builds, in code, the visual for one resource pack entry: a thumbnail on the left, and beside it
 * a header with the name and a status dot, a one-line description, and a footer with the file name
 * and a pack format tag. Every value is bound to a path on the inherited DataContext, so the
 * returned control holds no data of its own. BuildStatusDot supplies the small round indicators,
 * whose colours come from theme resources.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    public enum ToggleState
    {
        Enabled,
        ToggledOnDisabled,
        Disabled,
        ToggledOffEnabled
    }

    private static Control BuildResourcePackItem()
    {
        // The Auto column sizes to the 48-pixel thumbnail and * gives the text the rest, so long
        // names are trimmed instead of widening the item.
        var root = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 12d };

        var thumbnailBrush = new ImageBrush { Stretch = Stretch.Uniform };
        var thumbnail = new Border { Width = 48d, Height = 48d, Background = thumbnailBrush };
        // A brush is not a control and has no DataContext: the binding reads the one of the border it paints.
        thumbnailBrush.Bind(ImageBrush.SourceProperty, new Binding("DataContext.Thumbnail") { Source = thumbnail });
        // Bound through a resource observable rather than read once, so the radius follows theme
        // changes.
        thumbnail.Bind(Border.CornerRadiusProperty, thumbnail.GetResourceObservable("SmallCornerRadius"));
        Grid.SetColumn(thumbnail, 0);
        root.Children.Add(thumbnail);

        var details = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(details, 1);
        root.Children.Add(details);

        var header = new DockPanel();
        details.Children.Add(header);

        var enabledSwitch = new SwitchContainer { Width = 8d, Height = 8d, TargetType = typeof(bool) };
        enabledSwitch.Bind(SwitchContainer.ValueProperty, new Binding("IsEnabled"));
        enabledSwitch.Cases.Add(new SwitchCase { Value = true, Content = BuildStatusDot("ControlSuccessBackgroundBrush") });
        enabledSwitch.Cases.Add(new SwitchCase { Value = false, Content = BuildStatusDot("ControlDangerBackgroundBrush") });

        var status = new SwitchContainer
        {
            Width = 8d,
            Height = 8d,
            VerticalAlignment = VerticalAlignment.Top,
            TargetType = typeof(bool)
        };
        // IsDirty wins: while it is true the warning dot replaces the whole IsEnabled switch, and
        // the green or red dot shows only when IsDirty is false.
        status.Bind(SwitchContainer.ValueProperty, new Binding("IsDirty"));
        status.Cases.Add(new SwitchCase { Value = false, Content = enabledSwitch });
        status.Cases.Add(new SwitchCase { Value = true, Content = BuildStatusDot("ControlWarningBackgroundBrush") });
        // Docked right before the title is added, so the title, as the last child, fills the
        // remaining width and is trimmed with an ellipsis.
        DockPanel.SetDock(status, Dock.Right);
        header.Children.Add(status);

        var title = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        title.Bind(TextBlock.FontWeightProperty, title.GetResourceObservable("ControlStrongFontWeight"));
        title.Bind(TextBlock.TextProperty, new Binding("Name"));
        header.Children.Add(title);

        var description = new MinecraftTextBlock { MaxLines = 1, TextTrimming = TextTrimming.CharacterEllipsis };
        description.Bind(MinecraftTextBlock.FontSizeProperty, description.GetResourceObservable("SmallFontSize"));
        description.Bind(MinecraftTextBlock.ForegroundProperty,
                         description.GetResourceObservable("ControlSecondaryForegroundBrush"));
        description.Bind(MinecraftTextBlock.TextProperty, new Binding("Description"));
        details.Children.Add(description);

        var footer = new DockPanel();
        details.Children.Add(footer);

        var packFormat = new Tag();
        packFormat.Classes.Add("Small");
        packFormat.Bind(ContentControl.ContentProperty,
                        new Binding("PackFormat") { StringFormat = "Pack Format: {0}" });
        // Same docking order as the header, so the file name fills whatever width the tag leaves.
        DockPanel.SetDock(packFormat, Dock.Right);
        footer.Children.Add(packFormat);

        var fileName = new TextBlock();
        fileName.Bind(TextBlock.FontSizeProperty, fileName.GetResourceObservable("SmallFontSize"));
        fileName.Bind(TextBlock.ForegroundProperty, fileName.GetResourceObservable("ControlSecondaryForegroundBrush"));
        fileName.Bind(TextBlock.TextProperty, new Binding("FileName"));
        footer.Children.Add(fileName);

        return root;
    }

    private static Border BuildStatusDot(string brushKey)
    {
        // A radius of 4 on each corner of the 8-by-8 area set by the hosting SwitchContainer makes
        // the dot a circle.
        var dot = new Border { CornerRadius = new CornerRadius(4d, 4d, 4d, 4d) };
        dot.Bind(Border.BackgroundProperty, dot.GetResourceObservable(brushKey));
        return dot;
    }
}
