// Stand-in for Huskui's incremental source, as InfiniteScrollView takes it: a collection that
// fetches its next page on request, knows whether one is being fetched and whether another may
// follow (it stops after a page that brings nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Huskui.Avalonia.Models;

public interface IInfiniteCollection : IEnumerable, INotifyPropertyChanged
{
    bool IsFetching { get; }

    bool HasNext { get; }

    Task FetchAsync();
}

public class InfiniteCollection<T>(Func<int, Task<IEnumerable<T>>> fetchPage) : ObservableCollection<T>, IInfiniteCollection
{
    private int _nextPage;
    private bool _isFetching;
    private bool _hasNext = true;

    public bool IsFetching
    {
        get => _isFetching;
        private set
        {
            if (_isFetching == value) return;
            _isFetching = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsFetching)));
        }
    }

    public bool HasNext
    {
        get => _hasNext;
        private set
        {
            if (_hasNext == value) return;
            _hasNext = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(HasNext)));
        }
    }

    /// <summary>Fetches the next page and appends it; does nothing while fetching or at the end.</summary>
    public async Task FetchAsync()
    {
        if (IsFetching || !HasNext) return;
        IsFetching = true;
        try
        {
            var any = false;
            foreach (var item in await fetchPage(_nextPage))
            {
                Add(item);
                any = true;
            }
            _nextPage++;
            HasNext = any;
        }
        catch
        {
            // A failed page ends the collection, so scrolling does not ask again and again.
            HasNext = false;
            throw;
        }
        finally
        {
            IsFetching = false;
        }
    }
}
