namespace Polymerium.Avalonia.Models;

/// <summary>One choice of a filter row: its text key and the value it filters by (null lets everything through).</summary>
public class FilterModel
{
    public string Label { get; init; } = string.Empty;

    /// <summary>The text key the choice is shown by, as its label template reads it.</summary>
    public string Key => Label;

    public object? Value { get; init; }
}
