using System.Resources;

namespace Polymerium.Avalonia.Properties;

/// <summary>
/// The built-in texts of Resources.resx, embedded under this class's full name.
/// </summary>
internal static class Resources
{
    internal static ResourceManager ResourceManager { get; } = new(typeof(Resources).FullName!, typeof(Resources).Assembly);
}
