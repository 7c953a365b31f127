using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Huskui.Avalonia.Models;

namespace Polymerium.Avalonia.Models;

/// <summary>One page of a paged answer and the number of items in all pages.</summary>
public record IncrementalPage<T>(IReadOnlyList<T> Items, int Total);

/// <summary>
/// A list that fills itself page by page: a screen (Huskui's InfiniteScrollView) calls
/// <see cref="FetchAsync" /> while <see cref="HasNext" />, and each page asks for the items after the
/// ones already held. A failed fetch ends the list, so the screen does not ask again and again.
/// </summary>
/// <param name="fetchPage">Fetches the page that starts at the given offset.</param>
public class IncrementalCollection<T>(Func<int, CancellationToken, Task<IncrementalPage<T>>> fetchPage)
    : ObservableCollection<T>, IInfiniteCollection
{
    private Task? _fetching;

    public bool HasNext
    {
        get;
        private set => Set(ref field, value, nameof(HasNext));
    } = true;

    public bool IsFetching
    {
        get;
        private set => Set(ref field, value, nameof(IsFetching));
    }

    /// <summary>The number of items in all pages, known after the first fetch.</summary>
    public int? Total
    {
        get;
        private set => Set(ref field, value, nameof(Total));
    }

    /// <summary>Fetches the next page; while one is on its way, the same fetch is returned.</summary>
    public Task FetchAsync(CancellationToken token = default)
    {
        if (_fetching is { IsCompleted: false })
            return _fetching;
        return HasNext ? _fetching = FetchNextAsync(token) : Task.CompletedTask;
    }

    private async Task FetchNextAsync(CancellationToken token)
    {
        IsFetching = true;
        try
        {
            // Resumes on the caller's context, so a screen's list changes on the UI thread.
            var page = await fetchPage(Count, token);
            foreach (var item in page.Items)
                Add(item);
            Total = page.Total;
            HasNext = page.Items.Count > 0 && Count < page.Total;
        }
        catch
        {
            HasNext = false;
            throw;
        }
        finally
        {
            IsFetching = false;
        }
    }

    Task IInfiniteCollection.FetchAsync() => FetchAsync();

    private void Set<TValue>(ref TValue field, TValue value, string name)
    {
        if (EqualityComparer<TValue>.Default.Equals(field, value))
            return;
        field = value;
        OnPropertyChanged(new PropertyChangedEventArgs(name));
    }
}
