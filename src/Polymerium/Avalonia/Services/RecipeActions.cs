using System;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using Huskui.Avalonia.Controls;
using Huskui.Avalonia.Models;
using Polymerium.Avalonia.Dialogs;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// What the recipe screens share: creating, editing, deleting, importing and exporting a recipe,
/// each with its dialog and its notifications; files are typed or picked with the storage picker.
/// </summary>
public class RecipeActions(RecipeStore store, OverlayService overlay, NotificationService notification)
{
    private static LanguageManager Texts => LanguageManager.Instance;

    /// <summary>Recipe files: the JSON a recipe is kept and shared as.</summary>
    public static FilePickerFileType RecipeFile => new(Texts.RecipesPage_Title.Current()) { Patterns = ["*.json"] };

    /// <summary>Asks a name and a description and creates the recipe; its key, or null when cancelled.</summary>
    public async Task<string?> CreateAsync()
    {
        var dialog = new RecipeEditorDialog(Texts.RecipesPage_NewDialogTitle.Current());
        return await overlay.PopDialog(dialog) ? store.Create(dialog.RecipeName!, dialog.Description) : null;
    }

    /// <summary>Asks a new name and description for the recipe; true when they were changed.</summary>
    public async Task<bool> EditAsync(string key)
    {
        var recipe = store[key];
        var dialog = new RecipeEditorDialog(Texts.RecipeEditorDialog_EditTitle.Current(), recipe.Name, recipe.Description);
        if (!await overlay.PopDialog(dialog)) return false;
        recipe.Name = dialog.RecipeName!.Trim();
        recipe.Description = string.IsNullOrWhiteSpace(dialog.Description) ? null : dialog.Description.Trim();
        store.Save(key);
        return true;
    }

    /// <summary>Deletes the recipe once the user confirms.</summary>
    public async Task DeleteAsync(string key)
    {
        var dialog = new Dialog
        {
            Title = Texts.RecipesPage_DeleteConfirmationTitle.Current(),
            Message = Texts.RecipesPage_DeleteConfirmationMessage.Current(),
            IsPrimaryButtonVisible = true
        };
        if (!await overlay.PopDialog(dialog)) return;
        var name = store[key].Name;
        store.Delete(key);
        notification.PopMessage(name, Texts.RecipesPage_DeleteSuccessNotificationMessage.Current(), GrowlLevel.Success);
    }

    /// <summary>Adds the recipe of a file the user picks.</summary>
    public async Task ImportAsync()
    {
        var dialog = new FilePickerDialog(RecipeFile);
        if (!await overlay.PopDialog(dialog)) return;
        try
        {
            var key = store.Import(dialog.Path!);
            notification.PopMessage(store[key].Name, Texts.RecipesPage_ImportSuccessNotificationMessage.Current(), GrowlLevel.Success);
        }
        catch (Exception)
        {
            notification.PopMessage(Texts.RecipesPage_ImportDangerNotificationTitle.Current(),
                Texts.RecipesPage_ImportDangerNotificationMessage.Current(), GrowlLevel.Danger);
        }
    }

    /// <summary>Writes the recipe to a file the user picks.</summary>
    public async Task ExportAsync(string key)
    {
        var dialog = new RecipeExporterDialog(key, store[key].Name, store[key].Items.Count);
        if (!await overlay.PopDialog(dialog)) return;
        var path = dialog.Path!.Trim();
        try
        {
            store.Export(key, path);
            notification.PopMessage(Texts.RecipesPage_ExportSuccessNotificationTitle.Current(),
                Texts.RecipesPage_ExportSuccessNotificationMessage.Current(), GrowlLevel.Success);
        }
        catch (Exception)
        {
            notification.PopMessage(Texts.RecipesPage_ExportDangerNotificationTitle.Current(),
                Texts.RecipesPage_ExportDangerNotificationMessage.Current(), GrowlLevel.Danger);
        }
    }
}
