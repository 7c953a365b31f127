// Stand-in for AsyncImageLoader's ImageLoader: the attached Source of an Image control, loaded off the UI thread and then set as its image.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace AsyncImageLoader;

public static class ImageLoader
{
    /// <summary>An http(s) URL, a file path or URI, an avares URI, or an image to show as it is.</summary>
    public static readonly AttachedProperty<object?> SourceProperty =
        AvaloniaProperty.RegisterAttached<Image, object?>("Source", typeof(ImageLoader));

    static ImageLoader() =>
        SourceProperty.Changed.AddClassHandler<Image>((image, e) => OnSourceChanged(image, e.NewValue));

    public static object? GetSource(Image image) => image.GetValue(SourceProperty);

    public static void SetSource(Image image, object? value) => image.SetValue(SourceProperty, value);

    private static void OnSourceChanged(Image image, object? source)
    {
        if (source is IImage direct)
        {
            image.Source = direct;
            return;
        }

        image.Source = null;
        ImageSourceLoader.Load(source, bitmap =>
        {
            if (Equals(GetSource(image), source))
                image.Source = bitmap;
        });
    }
}
