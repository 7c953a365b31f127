// Stand-in for AsyncImageLoader's loading core: fetches and decodes an image from a URL or a path on a worker thread, keeping each decoded image for reuse.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Threading;

namespace AsyncImageLoader;

internal static class ImageSourceLoader
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(30) };
    private static readonly ConcurrentDictionary<string, Task<Bitmap?>> Cache = new();

    /// <summary>Loads the image that <paramref name="source"/> names and hands it to <paramref name="apply"/> on the UI thread; nothing is handed on when there is none.</summary>
    public static void Load(object? source, Action<Bitmap> apply)
    {
        var key = source switch
        {
            Uri uri => uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString,
            string text => text.Trim(),
            _ => null
        };
        if (string.IsNullOrEmpty(key))
            return;

        var task = Cache.GetOrAdd(key, k => Task.Run(() => FetchAsync(k)));
        task.ContinueWith(t =>
        {
            if (t.Result is not { } bitmap)
            {
                // A failed load is forgotten so that the same source is tried again next time.
                Cache.TryRemove(new(key, t));
                return;
            }

            Dispatcher.UIThread.Post(() => apply(bitmap));
        }, TaskScheduler.Default);
    }

    private static async Task<Bitmap?> FetchAsync(string key)
    {
        try
        {
            if (Uri.TryCreate(key, UriKind.Absolute, out var uri))
            {
                if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    var bytes = await Http.GetByteArrayAsync(uri).ConfigureAwait(false);
                    return new Bitmap(new MemoryStream(bytes));
                }

                if (uri.Scheme == "avares")
                {
                    await using var asset = AssetLoader.Open(uri);
                    return new Bitmap(asset);
                }

                if (uri.IsFile)
                    key = uri.LocalPath;
            }

            await using var file = File.OpenRead(key);
            return new Bitmap(file);
        }
        catch (Exception)
        {
            // Unreachable, missing or undecodable: the target simply shows no image.
            return null;
        }
    }
}
