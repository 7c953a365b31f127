namespace Polymerium.Avalonia.Models;

/// <summary>An instance on MaintenanceStoragePage: its key, name and the bytes its folder holds.</summary>
public record StorageInstanceModel(string Key, string Name, ulong Size);
