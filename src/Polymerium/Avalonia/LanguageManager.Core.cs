using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Irihi.Lingua;

namespace Polymerium.Avalonia;

public partial class LanguageManager : ILinguaManager
{
    /// <summary>
    /// Lookup from text key to its observable; UpdateCulture walks its values and GetObservable
    /// reads it by key.
    /// </summary>
    private readonly IReadOnlyDictionary<string, LinguaObservableString> _lingua_observables;
    private readonly LinguaObservableString _lingua_RecipesPage_DeleteConfirmationTitle;
    private readonly LinguaObservableString _lingua_RecipesPage_DeleteSuccessNotificationMessage;
    private readonly LinguaObservableString _lingua_RecipesPage_ImportSuccessNotificationMessage;
    private readonly LinguaObservableString _lingua_RecipesPage_ImportDangerNotificationTitle;
    private readonly LinguaObservableString _lingua_RecipesPage_ImportDangerNotificationMessage;
    private readonly LinguaObservableString _lingua_RecipesPage_ExportSuccessNotificationMessage;
    private readonly LinguaObservableString _lingua_RecipesPage_ExportSuccessNotificationTitle;
    private readonly LinguaObservableString _lingua_RecipesPage_ExportDangerNotificationMessage;
    private readonly LinguaObservableString _lingua_RecipesPage_ExportDangerNotificationTitle;
    private readonly LinguaObservableString _lingua_RecipePage_EditButtonText;
    private readonly LinguaObservableString _lingua_RecipePage_NoDescriptionText;
    private readonly LinguaObservableString _lingua_RecipePage_ExportButtonText;
    private readonly LinguaObservableString _lingua_RecipePage_AddPackageButtonText;
    private readonly LinguaObservableString _lingua_RecipePage_NoPackagesText;
    private readonly LinguaObservableString _lingua_RecipePage_SearchPlaceholderText;
    private readonly LinguaObservableString _lingua_RecipePage_KindFilterAllText;
    private readonly LinguaObservableString _lingua_RecipePage_NoMatchesText;
    private readonly LinguaObservableString _lingua_RecipePage_PackageCountLabelText;
    private readonly LinguaObservableString _lingua_RecipePage_EditNoteMenuText;
    private readonly LinguaObservableString _lingua_RecipePage_RemoveItemMenuText;
    private readonly LinguaObservableString _lingua_RecipeItemButton_NoTagsText;
    private readonly LinguaObservableString _lingua_RecipeItemButton_NoNoteText;
    private readonly LinguaObservableString _lingua_RecipeItemModal_SummaryLabelText;
    private readonly LinguaObservableString _lingua_RecipeItemModal_NoteLabelText;
    private readonly LinguaObservableString _lingua_RecipeItemModal_NoteWatermarkText;
    private readonly LinguaObservableString _lingua_RecipeItemModal_TagsLabelText;
    private readonly LinguaObservableString _lingua_RecipeItemModal_EditTagsButtonText;
    private readonly LinguaObservableString _lingua_RecipeItemModal_SaveButtonText;
    private readonly LinguaObservableString _lingua_RecipeEditorDialog_Prompt;
    private readonly LinguaObservableString _lingua_RecipeEditorDialog_NameWatermark;
    private readonly LinguaObservableString _lingua_RecipeEditorDialog_DescriptionWatermark;
    private readonly LinguaObservableString _lingua_RecipeEditorDialog_EditTitle;
    private readonly LinguaObservableString _lingua_InstanceSetupPage_ImportRecipeMenuText;
    private readonly LinguaObservableString _lingua_InstanceSetupPage_ImportRecipeNoRecipesWarningNotificationMessage;
    private readonly LinguaObservableString _lingua_RecipePickerDialog_Title;
    private readonly LinguaObservableString _lingua_RecipePickerDialog_Prompt;
    private readonly LinguaObservableString _lingua_RecipePickerDialog_EmptyText;
    /// <summary>
    /// Texts added while the program runs; they take precedence over the built-in resources and are
    /// the only ones that can be removed.
    /// </summary>
    private readonly LinguaRuntimeResources _lingua_runtime;
    private readonly LinguaObservable<CultureInfo> _cultureChanges;
    /// <summary>
    /// Built-in texts, created once for the whole type.
    /// </summary>
    private static readonly LinguaRuntimeResources _lingua_resources = CreateStaticResources();
    /// <summary>
    /// Shared instance, created after the built-in resources above; they are static, so every instance resolves the
    /// same built-in texts.
    /// </summary>
    public static readonly LanguageManager Instance = new();
    private CultureInfo _currentCulture;
    /// <summary>
    /// Each property exposes its string as an observable, so a bound view gets the text of every
    /// later culture switch without rebinding.
    /// </summary>
    public IObservable<string> RecipesPage_DeleteConfirmationTitle => _lingua_RecipesPage_DeleteConfirmationTitle;
    public IObservable<string> RecipesPage_DeleteSuccessNotificationMessage => _lingua_RecipesPage_DeleteSuccessNotificationMessage;
    public IObservable<string> RecipesPage_ImportSuccessNotificationMessage => _lingua_RecipesPage_ImportSuccessNotificationMessage;
    public IObservable<string> RecipesPage_ImportDangerNotificationTitle => _lingua_RecipesPage_ImportDangerNotificationTitle;
    public IObservable<string> RecipesPage_ImportDangerNotificationMessage => _lingua_RecipesPage_ImportDangerNotificationMessage;
    public IObservable<string> RecipesPage_ExportSuccessNotificationMessage => _lingua_RecipesPage_ExportSuccessNotificationMessage;
    public IObservable<string> RecipesPage_ExportSuccessNotificationTitle => _lingua_RecipesPage_ExportSuccessNotificationTitle;
    public IObservable<string> RecipesPage_ExportDangerNotificationMessage => _lingua_RecipesPage_ExportDangerNotificationMessage;
    public IObservable<string> RecipesPage_ExportDangerNotificationTitle => _lingua_RecipesPage_ExportDangerNotificationTitle;
    public IObservable<string> RecipePage_EditButtonText => _lingua_RecipePage_EditButtonText;
    public IObservable<string> RecipePage_NoDescriptionText => _lingua_RecipePage_NoDescriptionText;
    public IObservable<string> RecipePage_ExportButtonText => _lingua_RecipePage_ExportButtonText;
    public IObservable<string> RecipePage_AddPackageButtonText => _lingua_RecipePage_AddPackageButtonText;
    public IObservable<string> RecipePage_NoPackagesText => _lingua_RecipePage_NoPackagesText;
    public IObservable<string> RecipePage_SearchPlaceholderText => _lingua_RecipePage_SearchPlaceholderText;
    public IObservable<string> RecipePage_KindFilterAllText => _lingua_RecipePage_KindFilterAllText;
    public IObservable<string> RecipePage_NoMatchesText => _lingua_RecipePage_NoMatchesText;
    public IObservable<string> RecipePage_PackageCountLabelText => _lingua_RecipePage_PackageCountLabelText;
    public IObservable<string> RecipePage_EditNoteMenuText => _lingua_RecipePage_EditNoteMenuText;
    public IObservable<string> RecipePage_RemoveItemMenuText => _lingua_RecipePage_RemoveItemMenuText;
    public IObservable<string> RecipeItemButton_NoTagsText => _lingua_RecipeItemButton_NoTagsText;
    public IObservable<string> RecipeItemButton_NoNoteText => _lingua_RecipeItemButton_NoNoteText;
    public IObservable<string> RecipeItemModal_SummaryLabelText => _lingua_RecipeItemModal_SummaryLabelText;
    public IObservable<string> RecipeItemModal_NoteLabelText => _lingua_RecipeItemModal_NoteLabelText;
    public IObservable<string> RecipeItemModal_NoteWatermarkText => _lingua_RecipeItemModal_NoteWatermarkText;
    public IObservable<string> RecipeItemModal_TagsLabelText => _lingua_RecipeItemModal_TagsLabelText;
    public IObservable<string> RecipeItemModal_EditTagsButtonText => _lingua_RecipeItemModal_EditTagsButtonText;
    public IObservable<string> RecipeItemModal_SaveButtonText => _lingua_RecipeItemModal_SaveButtonText;
    public IObservable<string> RecipeEditorDialog_Prompt => _lingua_RecipeEditorDialog_Prompt;
    public IObservable<string> RecipeEditorDialog_NameWatermark => _lingua_RecipeEditorDialog_NameWatermark;
    public IObservable<string> RecipeEditorDialog_DescriptionWatermark => _lingua_RecipeEditorDialog_DescriptionWatermark;
    public IObservable<string> RecipeEditorDialog_EditTitle => _lingua_RecipeEditorDialog_EditTitle;
    public IObservable<string> InstanceSetupPage_ImportRecipeMenuText => _lingua_InstanceSetupPage_ImportRecipeMenuText;
    public IObservable<string> InstanceSetupPage_ImportRecipeNoRecipesWarningNotificationMessage => _lingua_InstanceSetupPage_ImportRecipeNoRecipesWarningNotificationMessage;
    public IObservable<string> RecipePickerDialog_Title => _lingua_RecipePickerDialog_Title;
    public IObservable<string> RecipePickerDialog_Prompt => _lingua_RecipePickerDialog_Prompt;
    public IObservable<string> RecipePickerDialog_EmptyText => _lingua_RecipePickerDialog_EmptyText;
    /// <summary>
    /// Starts as whatever the constructor assigned; after UpdateCulture it is never null, because a
    /// null argument becomes the invariant culture.
    /// </summary>
    public CultureInfo CurrentCulture => _currentCulture;
    public IObservable<CultureInfo> CultureChanges => _cultureChanges;
    /// <summary>
    /// Sets the active culture and pushes its texts to every observable. A null culture falls back
    /// to the invariant culture. Subscribers to CultureChanges are notified before the texts are
    /// resolved, so at that moment the observables still carry the previous culture's strings.
    /// </summary>
    public void UpdateCulture(CultureInfo culture)
    {
        if (culture == null) culture = CultureInfo.InvariantCulture;
        _currentCulture = culture;
        _cultureChanges.OnNext(culture);
        var staticDictionary = _lingua_resources.Resolve(culture);
        var runtimeDictionary = _lingua_runtime.Resolve(culture);
        // When neither source knows the culture, nothing is pushed and every observable keeps its
        // last value, yet CurrentCulture already reports the new culture.
        if (staticDictionary == null && runtimeDictionary == null) return;
        foreach (var item in _lingua_observables.Values)
        {
            // Runtime texts take precedence over built-in ones for the same key. A key found in
            // neither dictionary gets no new value and keeps the text from the previous culture,
            // not an empty string.
            if (runtimeDictionary!=null&&runtimeDictionary.TryGetValue(item.Key, out var runtimeText))
            {
                item.OnNext(runtimeText);
            } else if (staticDictionary!=null&&staticDictionary.TryGetValue(item.Key, out var staticText))
            {
                item.OnNext(staticText);
            }
        }
    }
    /// <summary>
    /// Returns null for an unknown key rather than throwing, so callers must check the result
    /// before subscribing.
    /// </summary>
    public IObservable<string> GetObservable(string key)
    {
        _lingua_observables.TryGetValue(key, out var observable);
        return observable;
    }
    /// <summary>
    /// Added texts are not pushed to the observables here; they only appear after the next
    /// UpdateCulture call.
    /// </summary>
    public void AddResources(CultureInfo culture, IReadOnlyDictionary<string, string> resources) { _lingua_runtime.Add(culture, resources); }
    /// <summary>
    /// Lists every known translation of one text, keyed by culture. Built-in values are copied
    /// first and runtime values second, so a runtime entry for the same culture overwrites the
    /// built-in one, matching the precedence in UpdateCulture. An unknown key yields an empty
    /// dictionary.
    /// </summary>
    public IReadOnlyDictionary<CultureInfo, string> GetTranslations(LinguaObservableString observable)
    {
        ArgumentNullException.ThrowIfNull(observable);
        var dict = new Dictionary<CultureInfo, string>();
        foreach (var pair in _lingua_resources.GetAllValuesForKey(observable.Key)) { dict[pair.Key] = pair.Value; }
        foreach (var pair in _lingua_runtime.GetAllValuesForKey(observable.Key)) { dict[pair.Key] = pair.Value; }
        return dict;
    }
    /// <summary>
    /// Clearing does not reset the observables; they keep showing the runtime texts until
    /// UpdateCulture runs again and resolves from the built-in resources.
    /// </summary>
    public void ClearRuntimeResources() { _lingua_runtime.Clear(); }
}
