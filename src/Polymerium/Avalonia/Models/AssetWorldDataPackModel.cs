using Avalonia.Media.Imaging;

namespace Polymerium.Avalonia.Models;

/// <summary>A data pack in a world's datapacks/ folder (a zip or a folder), with what its pack.mcmeta and pack.png tell.</summary>
public record AssetWorldDataPackModel(string Name, string? Description, Bitmap? Thumbnail);
