// Stand-in for Irihi.Lingua's observables: each keeps its current value and hands it to every
// new subscriber, then every later value.
using System;
using System.Collections.Immutable;

namespace Irihi.Lingua;

public class LinguaObservable<T>(T currentValue) : IObservable<T>
{
    private ImmutableList<IObserver<T>> _observers = ImmutableList<IObserver<T>>.Empty;

    public T CurrentValue { get; private set; } = currentValue;

    public void OnNext(T value)
    {
        CurrentValue = value;
        foreach (var observer in _observers) observer.OnNext(value);
    }

    public IDisposable Subscribe(IObserver<T> observer)
    {
        ImmutableInterlocked.Update(ref _observers, list => list.Add(observer));
        observer.OnNext(CurrentValue);
        return new Subscription(() => ImmutableInterlocked.Update(ref _observers, list => list.Remove(observer)));
    }

    private sealed class Subscription(Action dispose) : IDisposable
    {
        public void Dispose() => dispose();
    }
}

public class LinguaObservableString(string key) : LinguaObservable<string>(string.Empty)
{
    public string Key { get; } = key;
}
