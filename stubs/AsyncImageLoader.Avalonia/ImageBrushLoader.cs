// Stand-in for AsyncImageLoader's ImageBrushLoader: the attached Source of an ImageBrush, loaded off the UI thread and then set as the brush's image.
using Avalonia;
using Avalonia.Media;

namespace AsyncImageLoader;

public static class ImageBrushLoader
{
    /// <summary>An http(s) URL, a file path or URI, an avares URI, or an image to show as it is.</summary>
    public static readonly AttachedProperty<object?> SourceProperty =
        AvaloniaProperty.RegisterAttached<ImageBrush, object?>("Source", typeof(ImageBrushLoader));

    static ImageBrushLoader() =>
        SourceProperty.Changed.AddClassHandler<ImageBrush>((brush, e) => OnSourceChanged(brush, e.NewValue));

    public static object? GetSource(ImageBrush brush) => brush.GetValue(SourceProperty);

    public static void SetSource(ImageBrush brush, object? value) => brush.SetValue(SourceProperty, value);

    private static void OnSourceChanged(ImageBrush brush, object? source)
    {
        if (source is IImageBrushSource image)
        {
            brush.Source = image;
            return;
        }

        brush.Source = null;
        ImageSourceLoader.Load(source, bitmap =>
        {
            // A later Source wins over a load that finishes after it was replaced.
            if (Equals(GetSource(brush), source))
                brush.Source = bitmap;
        });
    }
}
