// Stand-in for Huskui's ModalActionPanel: the row of buttons at the foot of a modal, Spacing apart;
// by default they keep their own widths and sit at the right end, with Layout Stretch they share
// the whole width evenly.
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;

namespace Huskui.Avalonia.Controls;

public enum ModalActionPanelLayout
{
    End,
    Stretch
}

public class ModalActionPanel : Panel
{
    public static readonly StyledProperty<double> SpacingProperty =
        AvaloniaProperty.Register<ModalActionPanel, double>(nameof(Spacing));

    public static readonly StyledProperty<ModalActionPanelLayout> LayoutProperty =
        AvaloniaProperty.Register<ModalActionPanel, ModalActionPanelLayout>(nameof(Layout));

    static ModalActionPanel() => AffectsMeasure<ModalActionPanel>(SpacingProperty, LayoutProperty);

    public double Spacing
    {
        get => GetValue(SpacingProperty);
        set => SetValue(SpacingProperty, value);
    }

    public ModalActionPanelLayout Layout
    {
        get => GetValue(LayoutProperty);
        set => SetValue(LayoutProperty, value);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        var children = Children.Where(c => c.IsVisible).ToList();
        var gaps = Spacing * Math.Max(0, children.Count - 1);
        var width = 0d;
        var height = 0d;
        foreach (var child in children)
        {
            // Stretched buttons fill their share instead of keeping their own width inside it.
            if (Layout == ModalActionPanelLayout.Stretch)
                child.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch, BindingPriority.Style);
            child.Measure(new Size(double.PositiveInfinity, availableSize.Height));
            width += child.DesiredSize.Width;
            height = Math.Max(height, child.DesiredSize.Height);
        }
        if (Layout == ModalActionPanelLayout.Stretch && !double.IsInfinity(availableSize.Width) && children.Count > 0)
            width = Math.Max(width + gaps, availableSize.Width) - gaps;
        return new Size(width + gaps, height);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var children = Children.Where(c => c.IsVisible).ToList();
        var gaps = Spacing * Math.Max(0, children.Count - 1);
        if (Layout == ModalActionPanelLayout.Stretch)
        {
            var each = children.Count > 0 ? Math.Max(0d, (finalSize.Width - gaps) / children.Count) : 0d;
            for (var i = 0; i < children.Count; i++)
                children[i].Arrange(new Rect(i * (each + Spacing), 0, each, finalSize.Height));
            return finalSize;
        }
        var x = finalSize.Width - children.Sum(c => c.DesiredSize.Width) - gaps;
        foreach (var child in children)
        {
            child.Arrange(new Rect(Math.Max(0d, x), 0, child.DesiredSize.Width, finalSize.Height));
            x += child.DesiredSize.Width + Spacing;
        }
        return finalSize;
    }
}
