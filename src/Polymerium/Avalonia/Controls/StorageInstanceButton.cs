using Avalonia;
using Avalonia.Controls;

namespace Polymerium.Avalonia.Controls;

/// <summary>
/// An instance's card on MaintenanceStoragePage (its DataContext a StorageInstanceModel): the name,
/// the size and a bar of its share of <see cref="TotalSize" />, the bytes all instances hold.
/// </summary>
public class StorageInstanceButton : Button
{
    public static readonly StyledProperty<ulong> TotalSizeProperty =
        AvaloniaProperty.Register<StorageInstanceButton, ulong>(nameof(TotalSize));

    public ulong TotalSize
    {
        get => GetValue(TotalSizeProperty);
        set => SetValue(TotalSizeProperty, value);
    }
}
