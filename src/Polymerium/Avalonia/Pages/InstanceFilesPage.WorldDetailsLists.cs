/*
 * Builds in code the item templates and item panels for lists in the world details, one static
 * Build_ method per control tree. Each row's bindings carry no source, so they resolve against the
 * row's DataContext. That DataContext is the model item the row shows: AssetWorldDataPackModel,
 * AssetWorldPlayerModel or AssetWorldPlayerStatEntryModel. Shared looks come from resource keys
 * passed to SetResource instead of fixed values.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Pages;

/// <summary>
/// The world details' lists (Build_23 calls these): the data packs' panel and row, a player's tab,
/// and the statistics' panel and row.
/// </summary>
public partial class InstanceFilesPage
{
    private partial class XamlClosure_97
    {
        /// <summary>
        /// Item panel for the data pack rows, 8 apart.
        /// </summary>
        public static object Build_24(IServiceProvider serviceProvider) => new StackPanel { Spacing = 8 };

        /// <summary>A data pack: its pack.png, name and description.</summary>
        public static object Build_25(IServiceProvider serviceProvider)
        {
            // The Auto column fits the 36 by 36 thumbnail, and the star column gives the text the
            // rest of the width. That bounded width is what lets the name and description trim
            // with an ellipsis.
            var root = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*"), ColumnSpacing = 12 };
            var thumbnail = new Border { Width = 36, Height = 36 };
            SetResource(thumbnail, Border.CornerRadiusProperty, "SmallCornerRadius");
            var thumbnailBrush = new ImageBrush { Stretch = Stretch.Uniform };
            // The brush is not a control, so it reads the border's DataContext.
            thumbnailBrush.Bind(ImageBrush.SourceProperty,
                new Binding($"DataContext.{nameof(AssetWorldDataPackModel.Thumbnail)}") { Source = thumbnail });
            thumbnail.Background = thumbnailBrush;
            root.Children.Add(thumbnail);

            var text = new StackPanel { VerticalAlignment = VerticalAlignment.Center };
            Grid.SetColumn(text, 1);
            root.Children.Add(text);
            var name = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
            SetResource(name, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            name.Bind(TextBlock.TextProperty, new Binding(nameof(AssetWorldDataPackModel.Name)));
            text.Children.Add(name);
            // Held to one line so a long description does not make the row taller.
            var description = new MinecraftTextBlock { MaxLines = 1, TextTrimming = TextTrimming.CharacterEllipsis };
            SetResource(description, TextBlock.FontSizeProperty, "SmallFontSize");
            SetResource(description, TextBlock.ForegroundProperty, "ControlSecondaryForegroundBrush");
            description.Bind(MinecraftTextBlock.TextProperty, new Binding(nameof(AssetWorldDataPackModel.Description)));
            text.Children.Add(description);
            return root;
        }

        /// <summary>A player's tab: its name.</summary>
        public static object Build_26(IServiceProvider serviceProvider)
        {
            // Bound with no source, so it shows the Name of the player the tab stands for.
            var name = new TextBlock();
            name.Bind(TextBlock.TextProperty, new Binding(nameof(AssetWorldPlayerModel.Name)));
            return name;
        }

        /// <summary>
        /// Item panel for the statistic rows, 4 apart.
        /// </summary>
        public static object Build_27(IServiceProvider serviceProvider) => new StackPanel { Spacing = 4 };

        /// <summary>A statistic: its name and category on the left, its count on the right.</summary>
        public static object Build_28(IServiceProvider serviceProvider)
        {
            var root = new DockPanel { HorizontalSpacing = 12 };
            var value = new TextBlock();
            // The count is added first and docked right, so it keeps its full width. The last
            // child, the name, fills what is left and trims.
            DockPanel.SetDock(value, Dock.Right);
            SetResource(value, TextBlock.FontWeightProperty, "ControlStrongFontWeight");
            value.Bind(TextBlock.TextProperty, new Binding(nameof(AssetWorldPlayerStatEntryModel.Value)));
            root.Children.Add(value);

            var name = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
            // Name, a space and the category are runs of one TextBlock, so they trim together as
            // one line while the category takes its own brush.
            var nameRun = new Run();
            nameRun.Bind(Run.TextProperty, new Binding(nameof(AssetWorldPlayerStatEntryModel.Name)));
            name.Inlines!.Add(nameRun);
            name.Inlines.Add(" ");
            var category = new Run();
            SetResource(category, TextElement.ForegroundProperty, "ControlSecondaryForegroundBrush");
            category.Bind(Run.TextProperty, new Binding(nameof(AssetWorldPlayerStatEntryModel.Category)));
            name.Inlines.Add(category);
            root.Children.Add(name);
            return root;
        }
    }
}
