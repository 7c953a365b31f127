// Stand-in for Huskui's SwitchCase and SwitchCases: one case of a SwitchContainer (the value it
// answers to and the content it shows) and the list of them.
using Avalonia.Collections;
using Avalonia.Metadata;

namespace Huskui.Avalonia.Controls;

public class SwitchCase
{
    /// <summary>The value this case answers to; a string is read as the container's TargetType.</summary>
    public object? Value { get; set; }

    [Content]
    public object? Content { get; set; }
}

public class SwitchCases : AvaloniaList<SwitchCase>;
