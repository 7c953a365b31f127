/*
 * Drives the recipe list and a single recipe page through the main window, answering their dialogs
 * the way a user would. Opened re-reads the current page model from the frame on every access, so
 * after OpenCommand it returns the recipe page's model. Commands that open a dialog return a
 * pending task; Confirm fills the top dialog, presses its primary button, and only then awaits
 * that task. New RecipeStore instances reread the saved files, which shows what reached disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Huskui.Avalonia.Controls;
using Microsoft.Extensions.DependencyInjection;
using Polymerium.Avalonia;
using Polymerium.Avalonia.Dialogs;
using Polymerium.Avalonia.Modals;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.PageModels;
using Polymerium.Avalonia.Pages;
using Polymerium.Avalonia.Services;
using Polymerium.Avalonia.ViewModals;
using TridentCore.Abstractions.Repositories.Resources;
using Xunit;

namespace Polymerium.Tests;

/// <summary>RecipesPage and RecipePage as the window joins them, against the stand-in server started here.</summary>
public sealed class RecipesTests : StandInServerTests
{
    private sealed record Opened(IServiceProvider Services, MainWindow Window)
    {
        public RecipesPageModel List => Assert.IsType<RecipesPageModel>(Assert.IsType<RecipesPage>(Window.Frame.Content).DataContext);
        public RecipePageModel Recipe => Assert.IsType<RecipePageModel>(Assert.IsType<RecipePage>(Window.Frame.Content).DataContext);
        /// <summary>
        /// Subjects of every notification raised so far, in order.
        /// </summary>
        public string[] Notified => Services.GetRequiredService<NotificationService>().Notifications.Select(x => x.Subject).ToArray();

        /// <summary>
        /// Dialogs and modals appear in the overlay's last Panel; Single fails if none or several
        /// of type T are open.
        /// </summary>
        public T Top<T>() where T : Control => Window.Overlay.Children.OfType<Panel>().Last().Children.OfType<T>().Single();

        /// <summary>
        /// The order is required: the task completes only after the dialog is answered, so awaiting
        /// it first would never finish.
        /// </summary>
        public async Task Confirm<T>(Task pending, Action<T> fill) where T : Dialog
        {
            var dialog = Top<T>();
            fill(dialog);
            dialog.PrimaryCommand.Execute(null);
            await pending;
        }

        /// <summary>
        /// Creating a recipe fills name and description in its editor dialog and confirms.
        /// </summary>
        public Task Create(string name, string? description = null) =>
            Confirm<RecipeEditorDialog>(List.NewCommand.ExecuteAsync(null), d => (d.RecipeName, d.Description) = (name, description));

        /// <summary>
        /// Picks a package by setting the picker's result to a minimal project; "dawnlight" is
        /// given the shader pack kind and every other project is a mod.
        /// </summary>
        public Task Add(string label, string projectId) =>
            Confirm<PackagePickerDialog>(Recipe.AddPackageCommand.ExecuteAsync(null), d =>
                d.Result = new ExhibitModel(new Project(label, projectId, "", "", "", null, null,
                    projectId == "dawnlight" ? ResourceKind.ShaderPack : ResourceKind.Mod, 0, default, [])));
    }

    /// <summary>
    /// Each call builds a fresh container, so a second Open shows only what was saved.
    /// </summary>
    private static Opened Open()
    {
        var services = App.BuildServices();
        var window = services.GetRequiredService<MainWindow>();
        services.GetRequiredService<NavigationService>().Navigate("RecipesPage");
        return new Opened(services, window);
    }

    [AvaloniaFact]
    public async Task Recipes_are_created_edited_and_deleted_after_confirmation()
    {
        var page = Open();
        var creating = page.List.NewCommand.ExecuteAsync(null);
        var editor = page.Top<RecipeEditorDialog>();
        // A blank name leaves the dialog open and the command pending; dismissing it ends the
        // command without creating anything.
        editor.RecipeName = " ";
        editor.PrimaryCommand.Execute(null);
        Assert.False(creating.IsCompleted);
        editor.Dismiss();
        await creating;
        await page.Create("Cosy builds", "Calm mods");
        await page.Create("Alpha");
        // Recipes are listed by name, and the file key is derived from the name, "Cosy builds"
        // giving "cosy-builds".
        Assert.Equal(["Alpha", "Cosy builds"], page.List.Recipes.Select(x => x.Name));
        Assert.True(File.Exists(RecipeStore.PathOf("cosy-builds")));

        var cosy = page.List.Recipes[1];
        // A description of only blanks is saved as null.
        await page.Confirm<RecipeEditorDialog>(page.List.EditCommand.ExecuteAsync(cosy), d => d.Description = " ");
        Assert.Null(new RecipeStore()["cosy-builds"].Description);

        // The secondary button cancels the delete and keeps both recipes.
        var deleting = page.List.DeleteCommand.ExecuteAsync(page.List.Recipes[0]);
        page.Top<Dialog>().SecondaryCommand.Execute(null);
        await deleting;
        Assert.Equal(2, page.List.Recipes.Count);
        await page.Confirm<Dialog>(page.List.DeleteCommand.ExecuteAsync(page.List.Recipes[0]), _ => { });
        Assert.Equal(["Cosy builds"], Open().List.Recipes.Select(x => x.Name));
        // The delete notification's subject contains the deleted recipe's name.
        Assert.Contains("Alpha", page.Notified);
    }

    [AvaloniaFact]
    public async Task An_exported_recipe_imports_as_a_new_one_with_the_same_packages_and_a_bad_file_is_refused()
    {
        var page = Open();
        await page.Create("Cosy builds");
        page.List.OpenCommand.Execute(page.List.Recipes.Single());
        await page.Add("quarry", "hearth-core");
        // Tags are added through the tags dialog before export, so the imported copy can be
        // checked for them.
        await page.Confirm<TagsEditorDialog>(page.Recipe.EditTagsCommand.ExecuteAsync(page.Recipe.Items[0]), d =>
        {
            d.Input = "core";
            d.AddCommand.Execute(null);
        });
        var file = Path.Combine(Program.DataFolder, "shared.json");
        await page.Confirm<RecipeExporterDialog>(page.Recipe.ExportCommand.ExecuteAsync(null), d => d.Path = file);
        Assert.Contains(LanguageManager.Instance.RecipesPage_ExportSuccessNotificationTitle.Current(), page.Notified);

        page = Open();
        // A missing file alerts the picker and keeps it open; dismissing it ends the import with
        // nothing added.
        var refused = page.List.ImportCommand.ExecuteAsync(null);
        var picker = page.Top<FilePickerDialog>();
        picker.Path = Path.Combine(Program.DataFolder, "missing.json");
        picker.PrimaryCommand.Execute(null);
        Assert.True(picker.IsAlerted);
        picker.Dismiss();
        await refused;
        // A file with an empty name is refused, and the danger notification checked at the end
        // records it.
        await File.WriteAllTextAsync(Path.Combine(Program.DataFolder, "bad.json"), "{\"name\": \"\"}", TestContext.Current.CancellationToken);
        await page.Confirm<FilePickerDialog>(page.List.ImportCommand.ExecuteAsync(null), d => d.Path = Path.Combine(Program.DataFolder, "bad.json"));
        await page.Confirm<FilePickerDialog>(page.List.ImportCommand.ExecuteAsync(null), d => d.Path = file);

        // Importing the exported file makes a new recipe with a "-2" key rather than overwriting
        // the original.
        Assert.Equal(["cosy-builds", "cosy-builds-2"], page.List.Recipes.Select(x => x.Key).Order());
        var copy = new RecipeStore()["cosy-builds-2"].Items.Single();
        // The copy keeps label, project, kind and tag.
        Assert.Equal(("quarry", "hearth-core", ResourceKind.Mod, "core"), (copy.Label, copy.ProjectId, copy.Kind, copy.Tags.Single()));
        Assert.Contains(LanguageManager.Instance.RecipesPage_ImportDangerNotificationTitle.Current(), page.Notified);
    }

    [AvaloniaFact]
    public async Task A_recipe_page_adds_searches_filters_notes_and_removes_packages()
    {
        var page = Open();
        await page.Create("Cosy builds");
        page.List.OpenCommand.Execute(page.List.Recipes.Single());
        var picking = page.Recipe.AddPackageCommand.ExecuteAsync(null);
        var picker = page.Top<PackagePickerDialog>();
        while (picker.SelectedRepository is null) await Task.Delay(20, TestContext.Current.CancellationToken);
        picker.QueryText = "hearth";
        await picker.SearchCommand.ExecuteAsync(null);
        picker.PickCommand.Execute(picker.Results!.Single());
        await picking;
        await page.Add("quarry", "dawnlight");
        // Adding hearth-core a second time adds nothing, so the recipe holds two items.
        await page.Add("quarry", "hearth-core");

        var model = page.Recipe;
        Assert.Equal(2, model.ItemCount);
        // Project name and author are filled in from the server, not from the picker's result.
        Assert.Equal(("Hearth Core", "Wickwright"), (model.Items[0].ProjectName, model.Items[0].Author));
        // Kinds begins with null, meaning all kinds, followed by the kinds the items have.
        Assert.Equal([null, ResourceKind.Mod, ResourceKind.ShaderPack], model.Kinds);
        model.SelectedKind = ResourceKind.ShaderPack;
        Assert.Equal(["dawnlight"], model.FilteredItems.Select(x => x.ProjectId));
        model.SelectedKind = null;
        // The note dialog's content is a TextBox whose text becomes the note.
        await page.Confirm<Dialog>(model.EditNoteCommand.ExecuteAsync(model.Items[1]), d => ((Huskui.Avalonia.Controls.TextBox)d.Content!).Text = "for evenings");
        // Search ignores case and matches notes as well as authors.
        model.SearchText = "EVENING";
        Assert.Equal(["dawnlight"], model.FilteredItems.Select(x => x.ProjectId));
        model.SearchText = "wick";
        Assert.Equal(["hearth-core"], model.FilteredItems.Select(x => x.ProjectId));

        // Removing an item updates Kinds and saves the recipe at once.
        model.RemoveItemCommand.Execute(model.Items[0]);
        Assert.Empty(model.FilteredItems);
        Assert.Equal([null, ResourceKind.ShaderPack], model.Kinds);
        var kept = new RecipeStore()["cosy-builds"].Items.Single();
        Assert.Equal(("dawnlight", ResourceKind.ShaderPack, "for evenings"), (kept.ProjectId, kept.Kind, kept.Note));
        Assert.Equal(1, Open().List.Recipes.Single().ItemCount);
    }

    [AvaloniaFact]
    public async Task An_item_opens_in_its_modal_with_the_project_and_saves_its_note_and_tags()
    {
        var page = Open();
        await page.Create("Cosy builds");
        var store = page.Services.GetRequiredService<RecipeStore>();
        // The item is added to the store and saved directly, so the page first meets it when it
        // opens.
        store["cosy-builds"].Items.Add(new RecipePackage { Label = "quarry", ProjectId = "trail-markers", Tags = ["paths"] });
        store.Save("cosy-builds");
        page.List.OpenCommand.Execute(page.List.Recipes.Single());
        var item = page.Recipe.Items.Single();

        await page.Recipe.ViewItemCommand.ExecuteAsync(item);
        var modal = page.Top<RecipeItemModal>();
        var details = Assert.IsType<RecipeItemModalViewModal>(modal.DataContext);
        Assert.Equal("Trail Markers", details.Model.Project?.Name);
        // Tag edits stay in the modal until Save, which is why the item still has "paths" after
        // the dialog is confirmed.
        var editing = details.ModifyTags();
        await page.Confirm<TagsEditorDialog>(editing, d => d.RemoveCommand.Execute("paths"));
        details.Note = "waypoints";
        Assert.Equal(["paths"], item.Tags);
        // Save writes the note and tags to the item and to disk, and removes the modal from the
        // overlay.
        details.Save(modal);

        Assert.Equal(("waypoints", 0), (item.Note, item.Tags.Count));
        Assert.Equal("waypoints", new RecipeStore()["cosy-builds"].Items.Single().Note);
        Assert.Null(modal.Parent);
    }
}
