using System.Collections.Generic;
using System.Collections.ObjectModel;
using Avalonia;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;

namespace Polymerium.Avalonia.Dialogs;

/// <summary>Edits a list of tags; its Result is the list.</summary>
public partial class TagsEditorDialog : Dialog
{
    public static readonly StyledProperty<string?> InputProperty =
        AvaloniaProperty.Register<TagsEditorDialog, string?>(nameof(Input));

    public TagsEditorDialog(IEnumerable<string> tags)
    {
        Tags = new ObservableCollection<string>(tags);
        InitializeComponent();
        DataContext = this;
        Result = Tags;
    }

    public ObservableCollection<string> Tags { get; }

    /// <summary>The tag being typed.</summary>
    public string? Input
    {
        get => GetValue(InputProperty);
        set => SetValue(InputProperty, value);
    }

    [RelayCommand]
    private void Add()
    {
        if (Input?.Trim() is { Length: > 0 } tag && !Tags.Contains(tag)) Tags.Add(tag);
        Input = null;
    }

    [RelayCommand]
    private void Remove(string tag) => Tags.Remove(tag);
}
