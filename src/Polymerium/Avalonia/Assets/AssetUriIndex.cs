using System;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace Polymerium.Avalonia.Assets;

/// <summary>
/// The images that ship inside the program.
/// </summary>
public static class AssetUriIndex
{
    public static readonly Bitmap IconBitmap = new(AssetLoader.Open(new Uri("avares://Polymerium/Assets/Icon.png")));

    /// <summary>The face shown for an account that has no face of its own (a blank placeholder).</summary>
    public static readonly Uri SteveFaceImage = new("avares://Polymerium/Assets/Images/SteveFace.png");
}
