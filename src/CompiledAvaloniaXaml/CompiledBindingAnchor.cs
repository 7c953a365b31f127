using System;
using System.Runtime.CompilerServices;
using Avalonia.Data;

/// <summary>
/// The default anchor that compiled-XAML builders give a compiled binding whose target is not an
/// element (a brush): the binding then starts from that element's DataContext. Avalonia 12 still
/// has the member on CompiledBinding, but no longer public; this sets it there.
/// </summary>
public static class CompiledBindingAnchor
{
    extension(CompiledBinding binding)
    {
        public WeakReference? DefaultAnchor
        {
            set => SetDefaultAnchor(binding, value);
        }
    }

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "set_DefaultAnchor")]
    private static extern void SetDefaultAnchor(CompiledBinding binding, WeakReference? value);
}
