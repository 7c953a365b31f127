using System;
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Styling;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;

namespace Polymerium.App.Platform.Populi;

internal static partial class ProjectCardLayout
{
    /// <summary>The control theme of <see cref="ProjectCard" />: its template is <see cref="BuildCard" />.</summary>
    public static unsafe object BuildTheme(IServiceProvider serviceProvider)
    {
        var theme = new ControlTheme { TargetType = typeof(ProjectCard) };
        var template = new ControlTemplate
        {
            Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV3<Control>(
                (nint)(delegate*<IServiceProvider, object>)&BuildCard, serviceProvider)
        };
        theme.Add(new Setter(TemplatedControl.TemplateProperty, template));
        return theme;
    }

    /// <summary>
    /// Builds the loaded project (the DataContext a Project) in the skeleton's layout: its
    /// thumbnail in the square box spanning both rows, a header of name plus tags or a no-tags
    /// note, and its summary below.
    /// </summary>
    public static object BuildProjectContent(IServiceProvider serviceProvider)
    {
        var grid = new Grid();
        Apply(grid, Layoutable.MarginProperty, StaticResource(serviceProvider, "CardContentMargin"));
        grid.ColumnDefinitions = new ColumnDefinitions("Auto,*");
        grid.ColumnSpacing = 8.0;
        grid.RowDefinitions = new RowDefinitions("Auto,Auto");

        var thumbnailBox = new Border { ClipToBounds = true };
        grid.Children.Add(thumbnailBox);
        Grid.SetRow(thumbnailBox, 0);
        Grid.SetRowSpan(thumbnailBox, 2);
        Grid.SetColumn(thumbnailBox, 0);
        thumbnailBox.Bind(Layoutable.WidthProperty,
            new Binding("Bounds.Height") { RelativeSource = new RelativeSource(RelativeSourceMode.Self) });
        Apply(thumbnailBox, Border.BackgroundProperty, StaticResource(serviceProvider, "ControlTranslucentHalfBackgroundBrush"));
        Apply(thumbnailBox, Border.CornerRadiusProperty, StaticResource(serviceProvider, "SmallCornerRadius"));
        var thumbnail = new Image { Stretch = Stretch.UniformToFill };
        thumbnailBox.Child = thumbnail;
        thumbnail.Bind(ImageLoader.SourceProperty, new Binding("Thumbnail"));

        var header = new Grid();
        grid.Children.Add(header);
        Grid.SetRow(header, 0);
        Grid.SetColumn(header, 1);
        header.ColumnDefinitions = new ColumnDefinitions("*,Auto");
        header.ColumnSpacing = 8.0;

        var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        header.Children.Add(title);
        Grid.SetColumn(title, 0);
        Apply(title, TextBlock.FontSizeProperty, StaticResource(serviceProvider, "LargeFontSize"));
        Apply(title, TextBlock.FontWeightProperty, StaticResource(serviceProvider, "ControlStrongFontWeight"));
        title.Bind(TextBlock.TextProperty, new Binding("Name"));
        title.TextTrimming = TextTrimming.CharacterEllipsis;

        var tags = new ItemsControl
        {
            MaxWidth = 280.0,
            VerticalAlignment = VerticalAlignment.Center
        };
        header.Children.Add(tags);
        Grid.SetColumn(tags, 1);
        tags.Bind(Visual.IsVisibleProperty, new Binding("Tags.Count") { Converter = NumberConverters.IsNonZero });
        tags.Bind(ItemsControl.ItemsSourceProperty, new Binding("Tags"));
        tags.ItemsPanel = new FuncTemplate<Panel>(() => (Panel)BuildTagsPanel(serviceProvider));
        tags.ItemTemplate = new FuncDataTemplate<string>((_, _) => (Control)BuildTagItem(serviceProvider));

        var noTags = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        header.Children.Add(noTags);
        Grid.SetColumn(noTags, 1);
        noTags.Bind(Visual.IsVisibleProperty, new Binding("Tags.Count") { Converter = NumberConverters.IsZero });
        Apply(noTags, TextBlock.FontSizeProperty, StaticResource(serviceProvider, "SmallFontSize"));
        Apply(noTags, TextBlock.ForegroundProperty, StaticResource(serviceProvider, "ControlSecondaryForegroundBrush"));
        Apply(noTags, TextBlock.TextProperty,
            new TranslateExtension(global::Polymerium.Avalonia.LanguageManager.Keys.RecipeItemButton_NoTagsText)
                .ProvideValue(serviceProvider));

        var summary = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        grid.Children.Add(summary);
        Grid.SetRow(summary, 1);
        Grid.SetColumn(summary, 1);
        Apply(summary, TextBlock.FontSizeProperty, StaticResource(serviceProvider, "SmallFontSize"));
        Apply(summary, TextBlock.ForegroundProperty, StaticResource(serviceProvider, "ControlSecondaryForegroundBrush"));
        summary.Bind(TextBlock.TextProperty, new Binding("Summary"));
        summary.TextTrimming = TextTrimming.CharacterEllipsis;

        return grid;
    }

    /// <summary>The tags side by side in one row.</summary>
    public static object BuildTagsPanel(IServiceProvider serviceProvider) =>
        new StackPanel { Orientation = Orientation.Horizontal, Spacing = 4.0 };

    /// <summary>One tag (the DataContext the tag's text) as a small tag.</summary>
    public static object BuildTagItem(IServiceProvider serviceProvider)
    {
        var tag = new Tag();
        tag.Classes.Add("Small");
        tag.Bind(ContentControl.ContentProperty, new Binding("."));
        return tag;
    }
}
