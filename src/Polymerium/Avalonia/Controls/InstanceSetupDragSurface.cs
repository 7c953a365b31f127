using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.VisualTree;
using CommunityToolkit.Mvvm.ComponentModel;
using FluentIcons.Common;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// Hosts an instance's package list and lets its entries be dragged: an element that carries a
/// <see cref="DragItemProperty" /> starts a drag when the pointer moves away with the button held.
/// An item of <see cref="ItemsSource" /> (a package) is dropped onto a group to move it there,
/// any other item (a group) onto another group to reorder. While dragging, the compiled theme
/// shows a chip under the pointer and a panel of the targets that accept the item; releasing over
/// one runs the matching command with a <see cref="DropRequest" />.
/// </summary>
[TemplatePart("PART_DragPreview", typeof(Border))]
[TemplatePart("PART_TargetScrollViewer", typeof(ScrollViewer))]
[TemplatePart("PART_TargetItems", typeof(ItemsControl))]
public class InstanceSetupDragSurface : ContentControl
{
    public enum DragMode
    {
        None,
        Group,
        Package
    }

    /// <summary>One group that the dragged item can be dropped onto.</summary>
    public class TargetItem(object value, string label, Symbol icon) : ObservableObject
    {
        public object Value { get; } = value;
        public string Label { get; } = label;
        public Symbol Icon { get; } = icon;

        /// <summary>Whether the pointer is over this target now.</summary>
        public bool IsActive
        {
            get;
            set => SetProperty(ref field, value);
        }
    }

    /// <summary>What a drop asks of the page: put <see cref="Item" /> onto <see cref="Target" />.</summary>
    public record DropRequest(object Item, object Target);

    public static readonly StyledProperty<IEnumerable?> ItemsSourceProperty =
        AvaloniaProperty.Register<InstanceSetupDragSurface, IEnumerable?>(nameof(ItemsSource));

    public static readonly StyledProperty<ICommand?> MovePackageToCollectionCommandProperty =
        AvaloniaProperty.Register<InstanceSetupDragSurface, ICommand?>(nameof(MovePackageToCollectionCommand));

    public static readonly StyledProperty<ICommand?> ReorderGroupsCommandProperty =
        AvaloniaProperty.Register<InstanceSetupDragSurface, ICommand?>(nameof(ReorderGroupsCommand));

    public static readonly AttachedProperty<object?> DragItemProperty =
        AvaloniaProperty.RegisterAttached<InstanceSetupDragSurface, Control, object?>("DragItem");

    public static readonly StyledProperty<DragMode> ModeProperty =
        AvaloniaProperty.Register<InstanceSetupDragSurface, DragMode>(nameof(Mode));

    public static readonly StyledProperty<Symbol> DragIconProperty =
        AvaloniaProperty.Register<InstanceSetupDragSurface, Symbol>(nameof(DragIcon));

    public static readonly StyledProperty<string?> DragLabelProperty =
        AvaloniaProperty.Register<InstanceSetupDragSurface, string?>(nameof(DragLabel));

    public static readonly DirectProperty<InstanceSetupDragSurface, IReadOnlyList<TargetItem>> TargetItemsProperty =
        AvaloniaProperty.RegisterDirect<InstanceSetupDragSurface, IReadOnlyList<TargetItem>>(
            nameof(TargetItems), o => o.TargetItems);

    // How far the pointer has to travel before a press becomes a drag.
    private const double DragThreshold = 6;

    private Border? _preview;
    private ItemsControl? _targetList;
    private object? _pressedItem;
    private Point _pressedAt;
    private object? _draggedItem;

    public InstanceSetupDragSurface()
    {
        AddHandler(PointerPressedEvent, OnPointerPressedTunnel, global::Avalonia.Interactivity.RoutingStrategies.Tunnel);
        AddHandler(PointerMovedEvent, OnPointerMovedTunnel, global::Avalonia.Interactivity.RoutingStrategies.Tunnel);
        AddHandler(PointerReleasedEvent, OnPointerReleasedTunnel, global::Avalonia.Interactivity.RoutingStrategies.Tunnel);
    }

    public IEnumerable? ItemsSource
    {
        get => GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public ICommand? MovePackageToCollectionCommand
    {
        get => GetValue(MovePackageToCollectionCommandProperty);
        set => SetValue(MovePackageToCollectionCommandProperty, value);
    }

    public ICommand? ReorderGroupsCommand
    {
        get => GetValue(ReorderGroupsCommandProperty);
        set => SetValue(ReorderGroupsCommandProperty, value);
    }

    public DragMode Mode
    {
        get => GetValue(ModeProperty);
        set => SetValue(ModeProperty, value);
    }

    public Symbol DragIcon
    {
        get => GetValue(DragIconProperty);
        set => SetValue(DragIconProperty, value);
    }

    public string? DragLabel
    {
        get => GetValue(DragLabelProperty);
        set => SetValue(DragLabelProperty, value);
    }

    public IReadOnlyList<TargetItem> TargetItems
    {
        get;
        private set => SetAndRaise(TargetItemsProperty, ref field, value);
    } = [];

    public static object? GetDragItem(Control element) => element.GetValue(DragItemProperty);

    public static void SetDragItem(Control element, object? value) => element.SetValue(DragItemProperty, value);

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);
        _preview = e.NameScope.Find<Border>("PART_DragPreview");
        _targetList = e.NameScope.Find<ItemsControl>("PART_TargetItems");
    }

    /// <summary>
    /// Starts showing <paramref name="item" /> as dragged: the chip, and the targets that the
    /// command of the mode accepts it onto.
    /// </summary>
    public void BeginDrag(object item)
    {
        var isPackage = ItemsSource?.Cast<object?>().Contains(item) == true;
        var command = isPackage ? MovePackageToCollectionCommand : ReorderGroupsCommand;
        _draggedItem = item;
        DragLabel = LabelOf(item);
        DragIcon = isPackage ? Symbol.Box : Symbol.Group;
        TargetItems = this.GetVisualDescendants()
                          .OfType<Control>()
                          .Select(GetDragItem)
                          .Where(group => group is not null
                                          && !Equals(group, item)
                                          && ItemsSource?.Cast<object?>().Contains(group) != true)
                          .Distinct()
                          .Where(group => command?.CanExecute(new DropRequest(item, group!)) == true)
                          .Select(group => new TargetItem(group!, LabelOf(group!), Symbol.Folder))
                          .ToList();
        Mode = isPackage ? DragMode.Package : DragMode.Group;
    }

    /// <summary>Ends the drag; dropped onto <paramref name="target" />, runs the command of the mode.</summary>
    public void EndDrag(TargetItem? target)
    {
        var item = _draggedItem;
        var command = Mode == DragMode.Package ? MovePackageToCollectionCommand : ReorderGroupsCommand;
        _draggedItem = null;
        Mode = DragMode.None;
        TargetItems = [];
        if (item is null || target is null) return;
        var request = new DropRequest(item, target.Value);
        if (command?.CanExecute(request) == true) command.Execute(request);
    }

    private void OnPointerPressedTunnel(object? sender, PointerPressedEventArgs e)
    {
        if (!e.GetCurrentPoint(this).Properties.IsLeftButtonPressed) return;
        _pressedItem = (e.Source as Visual)?.GetSelfAndVisualAncestors()
                                            .TakeWhile(v => v != this)
                                            .OfType<Control>()
                                            .Select(GetDragItem)
                                            .FirstOrDefault(x => x is not null);
        _pressedAt = e.GetPosition(this);
    }

    private void OnPointerMovedTunnel(object? sender, PointerEventArgs e)
    {
        var position = e.GetPosition(this);
        if (_draggedItem is null)
        {
            if (_pressedItem is null || !e.GetCurrentPoint(this).Properties.IsLeftButtonPressed) return;
            var moved = position - _pressedAt;
            if (Math.Abs(moved.X) < DragThreshold && Math.Abs(moved.Y) < DragThreshold) return;
            var item = _pressedItem;
            _pressedItem = null;
            // Taking the pointer away from the pressed element keeps it from reading the release
            // as a click.
            e.Pointer.Capture(this);
            BeginDrag(item);
        }

        if (_preview is not null)
        {
            Canvas.SetLeft(_preview, position.X + 12);
            Canvas.SetTop(_preview, position.Y + 12);
        }

        var hovered = TargetAt(e);
        foreach (var target in TargetItems) target.IsActive = ReferenceEquals(target, hovered);
        e.Handled = true;
    }

    private void OnPointerReleasedTunnel(object? sender, PointerReleasedEventArgs e)
    {
        _pressedItem = null;
        if (_draggedItem is null) return;
        var target = TargetAt(e);
        e.Pointer.Capture(null);
        EndDrag(target);
        e.Handled = true;
    }

    protected override void OnPointerCaptureLost(PointerCaptureLostEventArgs e)
    {
        base.OnPointerCaptureLost(e);
        if (_draggedItem is not null) EndDrag(null);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        if (e.Key != Key.Escape || _draggedItem is null) return;
        EndDrag(null);
        e.Handled = true;
    }

    /// <summary>
    /// The overlay takes no hit tests, so the target under the pointer is found by the bounds of
    /// the realized target containers.
    /// </summary>
    private TargetItem? TargetAt(PointerEventArgs e)
    {
        if (_targetList is null) return null;
        foreach (var container in _targetList.GetRealizedContainers())
        {
            var point = e.GetPosition(container);
            if (new Rect(container.Bounds.Size).Contains(point))
                return _targetList.ItemFromContainer(container) as TargetItem;
        }

        return null;
    }

    /// <summary>The text an item is shown by: its Name, Title, Label or Key, else its text.</summary>
    private static string LabelOf(object item)
    {
        foreach (var name in (string[])["Name", "Title", "Label", "Key"])
            if (item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(item) is string text)
                return text;
        return item.ToString() ?? string.Empty;
    }
}
