using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using FluentIcons.Avalonia;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// A running action of an instance (an <see cref="Models.InstanceActionModel" /> as its data
/// context): a busy icon, what it does and since when.
/// </summary>
public class InstanceActionCard : Border
{
    public InstanceActionCard()
    {
        Padding = new Thickness(12, 8);
        BorderThickness = new Thickness(1);
        CornerRadius = new CornerRadius(6);
        Bind(BackgroundProperty, this.GetResourceObservable("CardBackgroundBrush"));
        Bind(BorderBrushProperty, this.GetResourceObservable("ControlBorderBrush"));

        var icon = new SymbolIcon { Symbol = Symbol.ArrowSync, VerticalAlignment = VerticalAlignment.Center, FontSize = 16 };
        var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(title, 1);
        title.Bind(TextBlock.TextProperty, new Binding("Title"));
        title.Bind(TextBlock.FontWeightProperty, title.GetResourceObservable("ControlStrongFontWeight"));
        var since = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        Grid.SetColumn(since, 2);
        since.Bind(TextBlock.TextProperty, new Binding("Since"));
        since.Bind(TextBlock.ForegroundProperty, since.GetResourceObservable("ControlSecondaryForegroundBrush"));

        Child = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto"),
            ColumnSpacing = 8,
            Children = { icon, title, since }
        };
    }
}
