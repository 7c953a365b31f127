// Stand-in for Huskui's FlexWrapPanel: lays its children left to right and wraps them into rows,
// ColumnSpacing apart within a row and RowSpacing apart between rows; the children of each row
// then grow evenly to fill the row's width, each up to its MaxWidth (or its fixed Width).
using System;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Layout;

namespace Huskui.Avalonia.Controls;

public class FlexWrapPanel : Panel
{
    public static readonly StyledProperty<double> ColumnSpacingProperty =
        AvaloniaProperty.Register<FlexWrapPanel, double>(nameof(ColumnSpacing));

    public static readonly StyledProperty<double> RowSpacingProperty =
        AvaloniaProperty.Register<FlexWrapPanel, double>(nameof(RowSpacing));

    static FlexWrapPanel() => AffectsMeasure<FlexWrapPanel>(ColumnSpacingProperty, RowSpacingProperty);

    public double ColumnSpacing
    {
        get => GetValue(ColumnSpacingProperty);
        set => SetValue(ColumnSpacingProperty, value);
    }

    public double RowSpacing
    {
        get => GetValue(RowSpacingProperty);
        set => SetValue(RowSpacingProperty, value);
    }

    /// <summary>Each child's width before growing, which decides the rows.</summary>
    private readonly Dictionary<Control, double> _natural = [];

    protected override Size MeasureOverride(Size availableSize)
    {
        _natural.Clear();
        foreach (var child in Children)
        {
            child.Measure(new Size(availableSize.Width, double.PositiveInfinity));
            _natural[child] = child.DesiredSize.Width;
        }
        var rows = Layout(availableSize.Width);
        // Children measured again at their grown widths report the heights they need there.
        foreach (var row in rows)
        {
            row.Height = 0d;
            foreach (var (child, width) in row.Items)
            {
                child.Measure(new Size(width, double.PositiveInfinity));
                row.Height = Math.Max(row.Height, child.DesiredSize.Height);
            }
        }
        return Total(rows, availableSize.Width);
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        var rows = Layout(finalSize.Width);
        var y = 0d;
        foreach (var row in rows)
        {
            row.Height = 0d;
            foreach (var (child, _) in row.Items) row.Height = Math.Max(row.Height, child.DesiredSize.Height);
        }
        foreach (var row in rows)
        {
            var x = 0d;
            foreach (var (child, width) in row.Items)
            {
                child.Arrange(new Rect(x, y, width, row.Height));
                x += width + ColumnSpacing;
            }
            y += row.Height + RowSpacing;
        }
        return finalSize;
    }

    private List<Row> Layout(double width)
    {
        var rows = new List<Row>();
        Row? row = null;
        foreach (var child in Children)
        {
            if (!child.IsVisible) continue;
            var desired = _natural.TryGetValue(child, out var natural) ? natural : child.DesiredSize.Width;
            if (row == null || (row.Items.Count > 0 && row.Used + ColumnSpacing + desired > width))
            {
                row = new Row();
                rows.Add(row);
            }
            row.Used += (row.Items.Count > 0 ? ColumnSpacing : 0d) + desired;
            row.Items.Add((child, desired));
        }
        if (double.IsInfinity(width)) return rows;
        foreach (var current in rows) Grow(current, width);
        return rows;
    }

    /// <summary>Shares the row's free width evenly among the children that can still grow.</summary>
    private static void Grow(Row row, double width)
    {
        var free = width - row.Used;
        for (var round = 0; round < row.Items.Count && free > 0.5; round++)
        {
            var growable = 0;
            foreach (var (child, current) in row.Items)
                if (current < Limit(child, width)) growable++;
            if (growable == 0) break;
            var share = free / growable;
            free = 0d;
            for (var i = 0; i < row.Items.Count; i++)
            {
                var (child, current) = row.Items[i];
                var limit = Limit(child, width);
                if (current >= limit) continue;
                var next = Math.Min(current + share, limit);
                free += current + share - next;
                row.Items[i] = (child, next);
            }
        }
        for (var i = 0; i < row.Items.Count; i++)
        {
            var (child, current) = row.Items[i];
            row.Items[i] = (child, Math.Min(current, width));
        }
    }

    private static double Limit(Layoutable child, double width)
    {
        var limit = (double.IsNaN(child.Width) ? child.MaxWidth : child.Width) + child.Margin.Left + child.Margin.Right;
        return Math.Min(limit, width);
    }

    private Size Total(List<Row> rows, double width)
    {
        var height = 0d;
        var widest = 0d;
        foreach (var row in rows)
        {
            height += row.Height;
            var used = ColumnSpacing * (row.Items.Count - 1);
            foreach (var (_, itemWidth) in row.Items) used += itemWidth;
            widest = Math.Max(widest, used);
        }
        if (rows.Count > 1) height += RowSpacing * (rows.Count - 1);
        return new Size(Math.Min(widest, width), height);
    }

    private sealed class Row
    {
        public List<(Control Child, double Width)> Items { get; } = [];
        public double Used { get; set; }
        public double Height { get; set; }
    }
}
