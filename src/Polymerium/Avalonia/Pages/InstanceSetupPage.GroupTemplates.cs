/*
 * Builds the page's group presenter and its modpack template. A ContentControl shows its own
 * DataContext and picks one of three templates by the group model's runtime type: modpack, recipe
 * or collection. The modpack template is a one-row grid with a thumbnail, the group name, a recipe
 * count and a translated tag. Each resource looked up here must exist, because the casts unbox or
 * convert the returned value.
 */
using AsyncImageLoader;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using FluentIcons.Common;
using Huskui.Avalonia.Controls;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Models;
namespace Polymerium.Avalonia.Pages;

public partial class InstanceSetupPage : Subpage
{
    /// <summary>
    /// An empty Binding has no path, so Content follows this control's DataContext, and each
    /// FuncDataTemplate applies only when that content is an instance of its type argument.
    /// </summary>
    private Control BuildGroupPresenter() =>
        new ContentControl
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            [!ContentControl.ContentProperty] = new Binding(),
            DataTemplates =
            {
                new FuncDataTemplate<ModpackGroupInfoModel>((_, _) => BuildModpackGroupTemplate()),
                new FuncDataTemplate<RecipeGroupInfoModel>((_, _) => BuildRecipeGroupTemplate()),
                new FuncDataTemplate<CollectionGroupInfoModel>((_, _) => BuildCollectionGroupTemplate())
            }
        };

    /// <summary>
    /// The columns are auto, star, auto and auto, so the name takes whatever width is left and
    /// trims with an ellipsis while the count and tag keep their natural width. The count does not
    /// come from the group model: it climbs to the nearest ancestor Button and reads that Button's
    /// DataContext.RecipeSummaries.Count, showing "0" when no Button is found or the path fails.
    /// </summary>
    private Control BuildModpackGroupTemplate() =>
        new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(0, GridUnitType.Auto),
                new ColumnDefinition(1, GridUnitType.Star),
                new ColumnDefinition(0, GridUnitType.Auto),
                new ColumnDefinition(0, GridUnitType.Auto)
            },
            ColumnSpacing = 8,
            Children =
            {
                BuildModpackThumbnail(),
                new TextBlock
                {
                    [Grid.ColumnProperty] = 1,
                    VerticalAlignment = VerticalAlignment.Center,
                    FontSize = (double)this.FindResource("MediumFontSize")!,
                    FontWeight = (FontWeight)this.FindResource("ControlStrongFontWeight")!,
                    [!TextBlock.TextProperty] = new Binding("Name") { FallbackValue = "Modpack" },
                    TextTrimming = TextTrimming.CharacterEllipsis
                },
                new IconLabel
                {
                    [Grid.ColumnProperty] = 2,
                    VerticalAlignment = VerticalAlignment.Center,
                    FontSize = (double)this.FindResource("SmallFontSize")!,
                    Foreground = (IBrush?)this.FindResource("ControlSecondaryForegroundBrush"),
                    Icon = Symbol.ColorLine,
                    [!IconLabel.TextProperty] = new Binding("DataContext.RecipeSummaries.Count")
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                        {
                            AncestorType = typeof(Button)
                        },
                        FallbackValue = "0"
                    }
                },
                new Tag
                {
                    [Grid.ColumnProperty] = 3,
                    VerticalAlignment = VerticalAlignment.Center,
                    CornerRadius = (CornerRadius)this.FindResource("SmallCornerRadius")!,
                    Content = new TextBlock
                    {
                        [!TextBlock.TextProperty] =
                            LangModelExtension.TranslationObservable(
                                LanguageManager.Keys.InstanceSetupPage_ModpackGroupTagText)
                                              .ToBinding()
                    }
                }
            }
        };

    /// <summary>
    /// The modpack's thumbnail; a brush has no DataContext of its own, so its source binding
    /// reads the border's.
    /// </summary>
    private Border BuildModpackThumbnail()
    {
        // The thumbnail is a fixed 32 by 32 square, and UniformToFill scales the image to cover it
        // and crops any overflow. The source binding is attached after the initializer because its
        // Source must be the finished border, so the image follows whatever DataContext the border
        // inherits.
        var thumbnail = new Border
        {
            [Grid.ColumnProperty] = 0,
            Width = 32,
            Height = 32,
            CornerRadius = (CornerRadius)this.FindResource("SmallCornerRadius")!,
            Background = new ImageBrush
            {
                Stretch = Stretch.UniformToFill
            }
        };
        ((ImageBrush)thumbnail.Background!).Bind(ImageBrushLoader.SourceProperty,
                                                 new Binding("DataContext.Thumbnail") { Source = thumbnail });
        // The border already sets Grid column 0, so the caller adds it straight into the
        // template's Children.
        return thumbnail;
    }
}
