/*
 * Shows and edits one recipe's packages, wrapped as RecipeItemModel in Items. FilteredItems is the
 * part of Items that the search text and the kind filter let through. Every edit takes one path:
 * change Items or an item, then Save writes the packages back to the store in Items order, and
 * Update rebuilds the kind choices and the filtered list. Project details come from the repository
 * after the page opens, with one request per item started at once, and the constructor never
 * awaits them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModals;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.PageModels;

/// <summary>One recipe (its key the navigation parameter): its packages, searched and filtered by kind, and edited.</summary>
public partial class RecipePageModel : ObservableObject
{
    private readonly RecipeStore _store;
    private readonly RecipeActions _actions;
    private readonly RepositoryClient _client;
    private readonly OverlayService _overlay;

    public RecipePageModel(string key, RecipeStore store, RecipeActions actions, RepositoryClient client, OverlayService overlay)
    {
        (Key, _store, _actions, _client, _overlay) = (key, store, actions, client, overlay);
        foreach (var package in Recipe.Items) Items.Add(new RecipeItemModel(package));
        // Runs before the fetches so the list shows at once, with ids only.
        Update();
        _ = Task.WhenAll(Items.Select(FetchProjectAsync));
    }

    private static LanguageManager Texts => LanguageManager.Instance;

    public string Key { get; }

    /// <summary>
    /// Read from the store on every use, so Name and Description show the recipe as the store holds
    /// it now.
    /// </summary>
    private Recipe Recipe => _store[Key];

    public string Name => Recipe.Name;

    public string? Description => Recipe.Description;

    /// <summary>Every package of the recipe, in its order.</summary>
    public ObservableCollection<RecipeItemModel> Items { get; } = [];

    /// <summary>The packages the search text and the kind let through.</summary>
    public ObservableCollection<RecipeItemModel> FilteredItems { get; } = [];

    /// <summary>null for every kind, then the kinds of the recipe's packages.</summary>
    public ObservableCollection<ResourceKind?> Kinds { get; } = [null];

    public int ItemCount => Items.Count;

    [ObservableProperty]
    public partial string SearchText { get; set; } = string.Empty;

    [ObservableProperty]
    public partial ResourceKind? SelectedKind { get; set; }

    partial void OnSearchTextChanged(string value) => Apply();

    partial void OnSelectedKindChanged(ResourceKind? value) => Apply();

    /// <summary>Brings the kinds, the count and the filtered list in step with the items.</summary>
    private void Update()
    {
        // The kinds present, without repeats and in order; removing those gone and inserting those
        // new leaves the existing entries, and the leading null, in place.
        var kinds = Items.Select(x => x.Kind).Distinct().Order().Select(x => (ResourceKind?)x).ToList();
        foreach (var gone in Kinds.Skip(1).Except(kinds).ToList()) Kinds.Remove(gone);
        // The index counts the listed kinds that sort before the new one, plus one for the null:
        // with null, A, C listed and B between A and C, B goes in at 2.
        foreach (var kind in kinds.Except(Kinds)) Kinds.Insert(Kinds.Skip(1).Count(x => x < kind) + 1, kind);
        // A selected kind no longer present falls back to showing every kind.
        if (!Kinds.Contains(SelectedKind)) SelectedKind = null;
        OnPropertyChanged(nameof(ItemCount));
        Apply();
    }

    private void Apply()
    {
        // Trimmed, so text of spaces only lets every item through.
        var text = SearchText.Trim();
        FilteredItems.Clear();
        foreach (var item in Items.Where(x => SelectedKind is null || x.Kind == SelectedKind)
                     .Where(x => text.Length == 0 || Matches(x, text)))
            FilteredItems.Add(item);
    }

    /// <summary>
    /// Tags are searched along with the four fields; null fields, such as a project name not yet
    /// fetched, never match.
    /// </summary>
    private static bool Matches(RecipeItemModel item, string text) =>
        new[] { item.ProjectName, item.ProjectId, item.Author, item.Note }.Concat(item.Tags)
            .Any(x => x?.Contains(text, StringComparison.CurrentCultureIgnoreCase) == true);

    private void Save()
    {
        // The recipe's packages are replaced whole, in the order of Items.
        Recipe.Items = Items.Select(x => x.Package).ToList();
        _store.Save(Key);
        Update();
    }

    /// <summary>Fills in the project the repository describes; an unreachable repository leaves the ids shown.</summary>
    private async Task FetchProjectAsync(RecipeItemModel item)
    {
        // An item already described is not requested again, as when ViewItem runs twice for it.
        if (item.Project != null) return;
        try
        {
            item.Project = await _client.GetProjectAsync(item.Label, item.ProjectId);
            // A newly fetched name may now match the search, so the filter is applied again; with
            // no search text, the result would not change.
            if (SearchText.Trim().Length > 0) Apply();
        }
        catch (RepositoryException)
        {
        }
    }

    [RelayCommand]
    private async Task Edit()
    {
        // Name and Description are announced only when the edit went through.
        if (!await _actions.EditAsync(Key)) return;
        OnPropertyChanged(nameof(Name));
        OnPropertyChanged(nameof(Description));
    }

    [RelayCommand]
    private Task Export() => _actions.ExportAsync(Key);

    /// <summary>Adds a project picked from a repository search, unless the recipe holds it already.</summary>
    [RelayCommand]
    private async Task AddPackage()
    {
        var dialog = new PackagePickerDialog(_client);
        if (!await _overlay.PopDialog(dialog) || dialog.Result is not ExhibitModel exhibit) return;
        // The same project under the same label is not added twice; a repeat pick is dropped
        // without notice.
        if (Items.Any(x => x.Label == exhibit.Label && x.ProjectId == exhibit.ProjectId)) return;
        var item = new RecipeItemModel(new RecipePackage { Label = exhibit.Label, ProjectId = exhibit.ProjectId, Kind = exhibit.Kind });
        Items.Add(item);
        // Saved before fetching, so the package is kept even if the repository cannot be reached.
        Save();
        await FetchProjectAsync(item);
    }

    [RelayCommand]
    private async Task ViewItem(RecipeItemModel item)
    {
        // The modal gets Save, so edits made in it are written back and the lists brought in step.
        _overlay.PopModal(new RecipeItemModal { DataContext = new RecipeItemModalViewModal(item, _overlay, Save) });
        await FetchProjectAsync(item);
    }

    [RelayCommand]
    private async Task EditTags(RecipeItemModel item)
    {
        var dialog = new TagsEditorDialog(item.Tags);
        if (!await _overlay.PopDialog(dialog)) return;
        item.Tags = dialog.Tags;
        Save();
    }

    [RelayCommand]
    private async Task EditNote(RecipeItemModel item)
    {
        var box = new TextBox
        {
            MinHeight = 80, AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, Text = item.Note,
            PlaceholderText = Texts.RecipeItemModal_NoteWatermarkText.Current()
        };
        var dialog = new Dialog
        {
            Title = Texts.RecipePage_EditNoteMenuText.Current(), Width = 420, IsPrimaryButtonVisible = true, Content = box
        };
        if (!await _overlay.PopDialog(dialog)) return;
        // The note is taken from the box only after the dialog is confirmed.
        item.Note = box.Text;
        Save();
    }

    [RelayCommand]
    private void RemoveItem(RecipeItemModel item)
    {
        // Save also drops the removed item's kind from Kinds if no other item has that kind.
        Items.Remove(item);
        Save();
    }
}
