/*
 * Builds the visual tree for a project card in code. The root is a Card whose content is a
 * PlaceholderContainer bound to Project. It shows a skeleton layout (icon box, title, tags or a
 * no-tags note, summary) as its placeholder and uses BuildProjectContent as its source template.
 * Theme values are static resources resolved through the passed service provider. Apply then binds
 * or sets each one, depending on what the lookup returns. The elements bind to the data context
 * paths Project, IsFailed, Title, Tags and Summary.
 */
using System;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Converters;
using Irihi.Lingua.Extensions;
using Project = TridentCore.Abstractions.Repositories.Resources.Project;

namespace Polymerium.App.Platform.Populi;

internal static partial class ProjectCardLayout
{
    /// <summary>
    /// Returns the root Card typed as object. The provider must support static resource lookup, and
    /// it may also supply an INameScope used to register the root.
    /// </summary>
    public static object BuildCard(IServiceProvider serviceProvider)
    {
        var background = new Card();
        background.Name = "Background";
        (serviceProvider.GetService(typeof(INameScope)) as INameScope)?.Register("Background", background);
        background.Padding = new Thickness(0.0, 0.0, 0.0, 0.0);
        Apply(background, TemplatedControl.BackgroundProperty, StaticResource(serviceProvider, "LayerBackgroundBrush"));
        Apply(background, TemplatedControl.CornerRadiusProperty, StaticResource(serviceProvider, "MediumCornerRadius"));
        // Background and border brush changes animate instead of switching at once, and both use
        // the same easing and duration.
        background.Transitions = new Transitions
        {
            CreateBrushTransition(serviceProvider, TemplatedControl.BackgroundProperty),
            CreateBrushTransition(serviceProvider, TemplatedControl.BorderBrushProperty)
        };

        var container = new PlaceholderContainer();
        background.Content = container;
        container.Bind(PlaceholderContainer.SourceProperty, new Binding("Project"));
        // The template ignores its arguments. BuildProjectContent gets only the service provider,
        // so the content it builds must take its data from its data context.
        container.SetValue(PlaceholderContainer.SourceTemplateProperty,
            new FuncDataTemplate<Project>((_, _) => (Control)BuildProjectContent(serviceProvider)));

        var skeleton = new SkeletonContainer();
        container.SetValue(PlaceholderContainer.PlaceholderProperty, skeleton);
        Apply(skeleton, TemplatedControl.CornerRadiusProperty, StaticResource(serviceProvider, "SmallCornerRadius"));
        // The "!" negates IsFailed, so the skeleton reports loading only while IsFailed is false.
        // After a failure it keeps its layout but turns IsLoading off.
        skeleton.Bind(SkeletonContainer.IsLoadingProperty, new Binding("!IsFailed"));

        var grid = new Grid();
        skeleton.Content = grid;
        Apply(grid, Layoutable.MarginProperty, StaticResource(serviceProvider, "CardContentMargin"));
        // Column 0 holds the icon box across both rows. Column 1 holds the header in row 0 and the
        // summary in row 1.
        grid.ColumnDefinitions = new ColumnDefinitions("Auto,*");
        grid.ColumnSpacing = 8.0;
        grid.RowDefinitions = new RowDefinitions("Auto,Auto");

        var iconBox = new Border();
        grid.Children.Add(iconBox);
        Grid.SetRow(iconBox, 0);
        Grid.SetRowSpan(iconBox, 2);
        Grid.SetColumn(iconBox, 0);
        // The width follows the box's own rendered height, which keeps it square. For example, if
        // spanning both rows gives a height of 40, the width also becomes 40.
        iconBox.Bind(Layoutable.WidthProperty,
            new Binding("Bounds.Height") { RelativeSource = new RelativeSource(RelativeSourceMode.Self) });
        Apply(iconBox, Border.BackgroundProperty, StaticResource(serviceProvider, "ControlTranslucentHalfBackgroundBrush"));
        Apply(iconBox, Border.CornerRadiusProperty, StaticResource(serviceProvider, "SmallCornerRadius"));

        var icon = new SymbolIcon
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        iconBox.Child = icon;
        Apply(icon, SymbolIcon.FontSizeProperty, StaticResource(serviceProvider, "LargeFontSize"));
        Apply(icon, TemplatedControl.ForegroundProperty, StaticResource(serviceProvider, "ControlSecondaryForegroundBrush"));
        icon.SetValue(SymbolIcon.SymbolProperty, (Symbol)1476);

        var header = new Grid();
        grid.Children.Add(header);
        Grid.SetRow(header, 0);
        Grid.SetColumn(header, 1);
        // The title takes the leftover width and trims with an ellipsis. The second column sizes
        // to the tags, which are capped at a MaxWidth of 280.
        header.ColumnDefinitions = new ColumnDefinitions("*,Auto");
        header.ColumnSpacing = 8.0;

        var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        header.Children.Add(title);
        Grid.SetColumn(title, 0);
        Apply(title, TextBlock.FontSizeProperty, StaticResource(serviceProvider, "LargeFontSize"));
        Apply(title, TextBlock.FontWeightProperty, StaticResource(serviceProvider, "ControlStrongFontWeight"));
        title.Bind(TextBlock.TextProperty, new Binding("Title"));
        title.TextTrimming = TextTrimming.CharacterEllipsis;

        var tags = new ItemsControl
        {
            MaxWidth = 280.0,
            VerticalAlignment = VerticalAlignment.Center
        };
        header.Children.Add(tags);
        Grid.SetColumn(tags, 1);
        // The tag list and the no-tags note share column 1, and their visibility uses opposite
        // converters on Tags.Count. With a count of 0 only the note shows; with a count of 3 only
        // the list shows.
        tags.Bind(Visual.IsVisibleProperty, new Binding("Tags.Count") { Converter = NumberConverters.IsNonZero });
        tags.Bind(ItemsControl.ItemsSourceProperty, new Binding("Tags"));
        tags.ItemsPanel = new FuncTemplate<Panel>(() => (Panel)BuildTagsPanel(serviceProvider));
        // The item template ignores the string it receives, so BuildTagItem's control can reach
        // the tag only through its data context.
        tags.ItemTemplate = new FuncDataTemplate<string>((_, _) => (Control)BuildTagItem(serviceProvider));

        var noTags = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        header.Children.Add(noTags);
        Grid.SetColumn(noTags, 1);
        noTags.Bind(Visual.IsVisibleProperty, new Binding("Tags.Count") { Converter = NumberConverters.IsZero });
        Apply(noTags, TextBlock.FontSizeProperty, StaticResource(serviceProvider, "SmallFontSize"));
        Apply(noTags, TextBlock.ForegroundProperty, StaticResource(serviceProvider, "ControlSecondaryForegroundBrush"));
        // The translated text is resolved once, while the card is built, from the given language
        // key.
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

        return background;
    }

    /// <summary>
    /// The easing is parsed from its name, and the duration comes from a shared resource so that
    /// all card transitions keep the same timing.
    /// </summary>
    private static BrushTransition CreateBrushTransition(IServiceProvider serviceProvider, AvaloniaProperty property)
    {
        var transition = new BrushTransition
        {
            Easing = Easing.Parse("SineEaseOut"),
            Property = property
        };
        Apply(transition, TransitionBase.DurationProperty, StaticResource(serviceProvider, "ControlFasterAnimationDuration"));
        return transition;
    }

    /// <summary>
    /// Looks the key up through the provider's context. The result may be a binding instead of a
    /// plain value, which is why every caller passes it through Apply.
    /// </summary>
    private static object? StaticResource(IServiceProvider serviceProvider, string key) =>
        new StaticResourceExtension(key).ProvideValue(serviceProvider);

    private static void Apply(AvaloniaObject target, AvaloniaProperty property, object? value)
    {
        // A binding result is attached with Bind, so the property follows the binding's source.
        // Any other value, null included, is stored through SetValue.
        if (value is BindingBase binding)
            target.Bind(property, binding);
        else
            target.SetValue(property, value);
    }
}
