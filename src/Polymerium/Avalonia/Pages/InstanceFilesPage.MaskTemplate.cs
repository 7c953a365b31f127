/*
 * Builds three Avalonia templates in code for this page. The first is a control template that
 * layers a fading overlay with a centred icon over a background. The second is a data template
 * that shows a count in parentheses. The third is a list-entry template with a thumbnail, a title
 * and a summary. Brushes, sizes and durations come from page resources via FindResource when each
 * template runs, and a missing or wrongly typed resource leaves the control's default in place.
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
using Avalonia.Media;
using FluentIcons.Avalonia;
using FluentIcons.Common;
using Polymerium.Avalonia.Controls;

namespace Polymerium.Avalonia.Pages;

public partial class InstanceFilesPage : Subpage
{
    private const Symbol MaskSymbol = (Symbol)472;

    #region Templates

    /// <summary>
    /// The background border mirrors the templated control's Background and CornerRadius. The mask
    /// is added after it, so it draws on top with the same rounded shape.
    /// </summary>
    private FuncControlTemplate CreateMaskTemplate() =>
        new((control, scope) =>
        {
            var panel = new Panel();

            var background = new Border();
            background.Bind(Border.BackgroundProperty, new TemplateBinding(TemplatedControl.BackgroundProperty));
            background.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
            panel.Children.Add(background);

            var mask = new Border { Name = "Mask" };
            // Registering in the template's name scope lets the part be looked up as "Mask" once
            // the template is applied.
            scope.Register("Mask", mask);
            // Template priority sits below local values, so a value set directly on the element
            // overrides it. The "as IBrush" cast yields null if the resource is missing or is not
            // a brush.
            mask.SetValue(Border.BackgroundProperty,
                          this.FindResource("OverlaySmokeBackgroundBrush") as IBrush,
                          BindingPriority.Template);
            mask.Bind(Border.CornerRadiusProperty, new TemplateBinding(TemplatedControl.CornerRadiusProperty));
            // The mask starts fully transparent and stays hidden until something raises its
            // opacity; the transition below animates that change.
            mask.SetValue(Visual.OpacityProperty, 0.0, BindingPriority.Template);

            var opacityTransition = new DoubleTransition
            {
                Easing = new SineEaseOut(),
                Property = Visual.OpacityProperty
            };
            // Without this resource the transition keeps DoubleTransition's default duration.
            if (this.FindResource("ControlFasterAnimationDuration") is TimeSpan duration)
            {
                opacityTransition.Duration = duration;
            }

            mask.SetValue(Animatable.TransitionsProperty,
                          new Transitions { opacityTransition },
                          BindingPriority.Template);

            // The icon is centred in the mask at 36 units, in the resource's white foreground.
            var icon = new SymbolIcon();
            icon.SetValue(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center, BindingPriority.Template);
            icon.SetValue(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center, BindingPriority.Template);
            icon.SetValue(SymbolIcon.FontSizeProperty, 36.0, BindingPriority.Template);
            icon.SetValue(TemplatedControl.ForegroundProperty,
                          this.FindResource("ControlWhiteForegroundBrush") as IBrush,
                          BindingPriority.Template);
            icon.SetValue(SymbolIcon.SymbolProperty, MaskSymbol, BindingPriority.Template);
            mask.Child = icon;

            panel.Children.Add(mask);
            return panel;
        });

    /// <summary>
    /// Static because it reads no page resources. A Count of 5 renders as "(5)", and "(0)" is the
    /// fallback when the binding cannot resolve Count.
    /// </summary>
    private static FuncDataTemplate<object> CreateCountTemplate() =>
        new((_, _) =>
        {
            var textBlock = new TextBlock();
            textBlock.Bind(TextBlock.TextProperty,
                           new Binding("Count") { StringFormat = "({0})", FallbackValue = "(0)" });
            return textBlock;
        });

    private FuncDataTemplate<object> CreateEntryTemplate() =>
        new((item, _) =>
        {
            // The Auto column sizes to the 42-unit thumbnail, and the text takes the remaining
            // width after 6 units of spacing.
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitions("Auto,*"),
                ColumnSpacing = 6.0
            };

            var thumbnail = new Border { Width = 42.0, Height = 42.0 };
            Grid.SetColumn(thumbnail, 0);
            if (this.FindResource("SmallCornerRadius") is CornerRadius cornerRadius)
            {
                thumbnail.CornerRadius = cornerRadius;
            }

            var imageBrush = new ImageBrush { Stretch = Stretch.Uniform };
            // The source is set to the item explicitly because an ImageBrush is not in the visual
            // tree and inherits no data context.
            imageBrush.Bind(ImageBrush.SourceProperty, new Binding("Thumbnail") { Source = item });
            thumbnail.Background = imageBrush;
            grid.Children.Add(thumbnail);

            var stackPanel = new StackPanel();
            Grid.SetColumn(stackPanel, 1);

            // Long titles are cut with an ellipsis instead of widening the column.
            var title = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
            if (this.FindResource("LargeFontSize") is double fontSize)
            {
                title.FontSize = fontSize;
            }

            if (this.FindResource("ControlStrongFontWeight") is FontWeight fontWeight)
            {
                title.FontWeight = fontWeight;
            }

            // Title and Summary have no Source, so they resolve against the data context that the
            // text blocks inherit.
            title.Bind(TextBlock.TextProperty, new Binding("Title"));
            stackPanel.Children.Add(title);

            var summary = new TextBlock();
            if (this.FindResource("ControlSecondaryForegroundBrush") is IBrush foreground)
            {
                summary.Foreground = foreground;
            }

            summary.Bind(TextBlock.TextProperty, new Binding("Summary"));
            stackPanel.Children.Add(summary);

            grid.Children.Add(stackPanel);
            return grid;
        });

    #endregion
}
