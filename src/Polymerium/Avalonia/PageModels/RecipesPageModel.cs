/*
 * Lists every recipe as a card, sorted by name. Each action goes to RecipeActions, or to
 * navigation with the recipe's key when a recipe is opened. The commands never rebuild the list
 * themselves; only the constructor and a RecipeChangedMessage do.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.PageModels;

public partial class RecipesPageModel : ObservableObject, IRecipient<RecipeChangedMessage>
{
    private readonly RecipeStore _store;
    private readonly RecipeActions _actions;
    private readonly NavigationService _navigation;

    public RecipesPageModel(RecipeStore store, RecipeActions actions, NavigationService navigation)
    {
        (_store, _actions, _navigation) = (store, actions, navigation);
        // The weak registration does not keep this page model alive.
        WeakReferenceMessenger.Default.Register(this);
        Refresh();
    }

    /// <summary>Every recipe, by name.</summary>
    public ObservableCollection<RecipeCardModel> Recipes { get; } = [];

    /// <summary>Keeps the list in step with changes made here or on a recipe's own page.</summary>
    public void Receive(RecipeChangedMessage message)
    {
        // The message may come from another thread, and the collection feeds the UI, so the
        // rebuild is moved to the UI thread.
        if (Dispatcher.UIThread.CheckAccess()) Refresh();
        else Dispatcher.UIThread.Post(Refresh);
    }

    private void Refresh()
    {
        // Rebuilt whole from the store rather than changed in place, sorted by name ignoring case.
        Recipes.Clear();
        foreach (var (key, recipe) in _store.Keys.Select(k => (k, _store[k]))
                     .OrderBy(x => x.Item2.Name, StringComparer.CurrentCultureIgnoreCase))
            Recipes.Add(new RecipeCardModel(key, recipe.Name, recipe.Description, recipe.Items.Count));
    }

    [RelayCommand]
    private Task Import() => _actions.ImportAsync();

    [RelayCommand]
    private Task New() => _actions.CreateAsync();

    [RelayCommand]
    private void Open(RecipeCardModel recipe) => _navigation.Navigate(typeof(RecipePage), recipe.Key);

    [RelayCommand]
    private Task Edit(RecipeCardModel recipe) => _actions.EditAsync(recipe.Key);

    [RelayCommand]
    private Task Export(RecipeCardModel recipe) => _actions.ExportAsync(recipe.Key);

    [RelayCommand]
    private Task Delete(RecipeCardModel recipe) => _actions.DeleteAsync(recipe.Key);
}
