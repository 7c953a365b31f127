using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// The user's settings, kept in settings.json in the data folder.
/// </summary>
public class ConfigurationService
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };
    private readonly string _path = Path.Combine(Program.DataFolder, "settings.json");

    public ConfigurationService() =>
        Value = File.Exists(_path) ? JsonSerializer.Deserialize<Configuration>(File.ReadAllText(_path)) ?? new() : new();

    public Configuration Value { get; }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_path)!);
        File.WriteAllText(_path, JsonSerializer.Serialize(Value, Options));
    }

    public class Configuration
    {
        /// <summary>Set once the first-run introduction has been finished or skipped.</summary>
        public bool IsOobeFinished { get; set; }

        /// <summary>The marketplace's result layout: 0 a list, 1 a grid.</summary>
        public int MarketplaceLayoutIndex { get; set; }

        /// <summary>The projects marked as favourites, as "label/projectId".</summary>
        public List<string> FavoriteProjects { get; set; } = [];

        /// <summary>The launch settings an instance uses where it overrides none (SettingsPage).</summary>
        public string? JavaHome { get; set; }

        public int JavaMaxMemory { get; set; } = InstanceLauncher.DefaultMaxMemory;

        public string? JavaAdditionalArguments { get; set; }

        public int WindowWidth { get; set; } = InstanceLauncher.DefaultWindowWidth;

        public int WindowHeight { get; set; } = InstanceLauncher.DefaultWindowHeight;
    }
}
