// Stand-in for Huskui's lazily loaded source, as LazyContainer takes it: the value comes from a
// factory that runs once, when the value is first asked for; every later request gets the same
// result (or the same failure).
using System;
using System.Threading.Tasks;

namespace Huskui.Avalonia.Models;

public class LazyObject(Func<Task<object?>> factory)
{
    private Task<object?>? _task;

    /// <summary>Starts the factory on the first call and hands every caller the same task.</summary>
    public Task<object?> LoadAsync() => _task ??= RunAsync();

    private async Task<object?> RunAsync() => await factory();
}
