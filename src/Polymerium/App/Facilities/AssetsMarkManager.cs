using System;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace Polymerium.App.Facilities;

/// <summary>
/// The mark images that ship inside the program (Assets/Images/&lt;key&gt;.png), each under its key.
/// </summary>
public static class AssetsMarkManager
{
    public static IImage Get(string key)
    {
        using var stream = AssetLoader.Open(new Uri($"avares://Polymerium/Assets/Images/{key}.png"));
        return new Bitmap(stream);
    }

    public static class Keys
    {
        /// <summary>The cube mask shown as a cover on a dark background (a blank placeholder).</summary>
        public const string CubeMaskDark = nameof(CubeMaskDark);

        /// <summary>The cube mask shown as a cover on a light background (a blank placeholder).</summary>
        public const string CubeMaskLight = nameof(CubeMaskLight);
    }
}
