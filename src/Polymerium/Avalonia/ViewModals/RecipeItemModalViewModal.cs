using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ViewModals;

/// <summary>
/// RecipeItemModal's state: the package with its project, and a note and tags edited apart from
/// the package until Save writes them to it and hands them to <paramref name="save" />.
/// </summary>
public partial class RecipeItemModalViewModal(RecipeItemModel model, OverlayService overlay, Action save) : ObservableObject
{
    public RecipeItemModel Model => model;

    [ObservableProperty]
    public partial string? Note { get; set; } = model.Note;

    public ObservableCollection<string> Tags { get; } = new(model.Tags);

    public async Task ModifyTags()
    {
        var dialog = new TagsEditorDialog(Tags);
        if (!await overlay.PopDialog(dialog)) return;
        Tags.Clear();
        foreach (var tag in dialog.Tags) Tags.Add(tag);
    }

    public void Save(object modal)
    {
        model.Note = Note;
        model.Tags = Tags.ToList();
        save();
        (modal as Modal)?.Dismiss();
    }
}
