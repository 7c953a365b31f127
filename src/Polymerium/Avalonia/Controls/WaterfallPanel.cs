/*
 * Lays children out in fixed-width columns, dropping each child in order into whichever column is
 * currently shortest. Both layout passes get the column count from ColumnCountOf. Measure sums the
 * children's natural heights per column to size the panel. Arrange repeats the same
 * shortest-column choice using those measured heights, so for the same width each child lands in
 * the same column.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

public partial class WaterfallPanel : Panel
{
    public static readonly StyledProperty<double> ColumnWidthProperty;

    public static readonly StyledProperty<double> SpacingProperty;

    public double ColumnWidth
    {
        get => GetValue(ColumnWidthProperty);
        set => SetValue(ColumnWidthProperty, value);
    }

    public double Spacing
    {
        get => GetValue(SpacingProperty);
        set => SetValue(SpacingProperty, value);
    }

    static WaterfallPanel()
    {
        ColumnWidthProperty = AvaloniaProperty.Register<WaterfallPanel, double>(nameof(ColumnWidth), 200);
        SpacingProperty = AvaloniaProperty.Register<WaterfallPanel, double>(nameof(Spacing), 10);
        // Changing either property invalidates measure, which in turn leads to a new arrange.
        AffectsMeasure<WaterfallPanel>(ColumnWidthProperty, SpacingProperty);
    }

    protected override Size MeasureOverride(Size availableSize)
    {
        var children = Children;
        var count = children.Count;
        var columnWidth = ColumnWidth;
        var spacing = Spacing;

        // Returning early keeps count at least one, which Math.Clamp in ColumnCountOf needs
        // because its bounds are 1 and count.
        if (count == 0 || columnWidth <= 0) return new Size(0, 0);

        var columnCount = ColumnCountOf(availableSize.Width, columnWidth, spacing, count);
        var columnHeights = new double[columnCount];

        for (var index = 0; index < count; index++)
        {
            var child = children[index];
            // Unbounded height lets each child report its natural height at the column width.
            child.Measure(new Size(columnWidth, double.PositiveInfinity));

            // 找最矮列
            var minCol = 0;
            // Strict less-than sends ties to the lowest index, so the first children fill the
            // columns from left to right.
            for (var i = 1; i < columnCount; i++)
                if (columnHeights[i] < columnHeights[minCol])
                    minCol = i;

            columnHeights[minCol] += child.DesiredSize.Height + spacing;
        }

        // Every placement adds a trailing spacing, so one is removed from the tallest column.
        // Children of 100 and 50 with spacing 10 sum to 170, which is reported as 160.
        var totalHeight = columnHeights.Max() - spacing;
        var totalWidth = columnCount * columnWidth + (columnCount - 1) * spacing;
        return new Size(Math.Max(0, totalWidth), Math.Max(0, totalHeight));
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var children = Children;
        var count = children.Count;
        var columnWidth = ColumnWidth;
        var spacing = Spacing;

        if (count == 0 || columnWidth <= 0) return finalSize;

        var columnCount = ColumnCountOf(finalSize.Width, columnWidth, spacing, count);
        var columnHeights = new double[columnCount];

        for (var index = 0; index < count; index++)
        {
            var child = children[index];
            var minCol = 0;
            for (var i = 1; i < columnCount; i++)
                if (columnHeights[i] < columnHeights[minCol])
                    minCol = i;

            // Column 2 with width 200 and spacing 10 starts at x = 420.
            var x = minCol * (columnWidth + spacing);
            var y = columnHeights[minCol];

            var childHeight = child.DesiredSize.Height;
            var rect = new Rect(x, y, columnWidth, child.DesiredSize.Height);
            child.Arrange(rect);

            // Uses the same increment as measure, so each child is placed where measure counted
            // it.
            columnHeights[minCol] += childHeight + spacing;
        }

        return finalSize;
    }

    /// <summary>
    /// Columns that fit including gaps: n columns need n*width + (n-1)*spacing, so add one spacing
    /// before dividing. Width 620, column 200, spacing 10 gives floor(630/210) = 3. At least one
    /// column even when too narrow, and never more than there are children, so an infinite width
    /// lays all children out in one row.
    /// </summary>
    private static int ColumnCountOf(double width, double columnWidth, double spacing, int count) =>
        Math.Clamp((int)Math.Min(count, Math.Floor((width + spacing) / (columnWidth + spacing))), 1, count);
}
