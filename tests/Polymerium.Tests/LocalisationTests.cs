/*
 * Tests the process-wide LanguageManager: a TranslateExtension binding that follows culture
 * changes, runtime resources that override built-in texts, and cultures with no texts. Because
 * Instance is shared by every test in the process, each test clears its runtime resources and goes
 * back to NeutralCulture in a finally block. Without that, other tests would see the overridden
 * texts.
 */
using System.Collections.Generic;
using System.Globalization;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Irihi.Lingua;
using Irihi.Lingua.Extensions;
using Polymerium.Avalonia;
using Xunit;

namespace Polymerium.Tests;

public class LocalisationTests
{
    [AvaloniaFact]
    public void Translate_binds_the_english_text_and_follows_a_culture_change()
    {
        var manager = LanguageManager.Instance;
        var text = new TextBlock();
        // ProvideValue returns a binding, which is attached to the TextBlock so a culture change
        // updates Text without rebinding.
        text.Bind(TextBlock.TextProperty, (global::Avalonia.Data.BindingBase)new TranslateExtension(LanguageManager.Keys.AppMenu_HomeText).ProvideValue(null!));
        Assert.Equal("Home", text.Text);

        var culture = CultureInfo.GetCultureInfo("fr");
        // The French text exists only as a runtime resource, so the text changes only after
        // UpdateCulture is called.
        manager.AddResources(culture, new Dictionary<string, string> { [LanguageManager.Keys.AppMenu_HomeText] = "Accueil" });
        try
        {
            manager.UpdateCulture(culture);
            Assert.Equal("Accueil", text.Text);
        }
        finally
        {
            manager.ClearRuntimeResources();
            manager.UpdateCulture(LanguageManager.NeutralCulture);
        }
        Assert.Equal("Home", text.Text);
    }

    [Fact]
    public void UpdateCulture_lets_runtime_texts_win_and_keeps_the_last_text_of_an_unknown_key()
    {
        var manager = LanguageManager.Instance;
        var title = manager.ExceptionPage_Title;
        var subtitle = manager.ExceptionPage_Subtitle;
        var english = subtitle.Current();
        Assert.Equal("Error", title.Current());

        var overrides = new Dictionary<string, string> { [LanguageManager.Keys.ExceptionPage_Title] = "Problem" };
        // The runtime override for the neutral culture wins over the built-in "Error". The
        // subtitle has no override, so it keeps its English text in every culture tried.
        manager.AddResources(LanguageManager.NeutralCulture, overrides);
        var german = CultureInfo.GetCultureInfo("de");
        manager.AddResources(german, new Dictionary<string, string> { [LanguageManager.Keys.ExceptionPage_Title] = "Fehler" });
        try
        {
            manager.UpdateCulture(LanguageManager.NeutralCulture);
            Assert.Equal("Problem", title.Current());
            Assert.Equal(english, subtitle.Current());
            // GetTranslations reports the runtime text for the neutral culture.
            Assert.Equal("Problem", manager.GetTranslations((LinguaObservableString)title)[LanguageManager.NeutralCulture]);

            manager.UpdateCulture(german);
            Assert.Equal("Fehler", title.Current());
            Assert.Equal(english, subtitle.Current());
            Assert.Equal(german, manager.CurrentCulture);

            // A culture that no source knows pushes nothing.
            manager.UpdateCulture(CultureInfo.GetCultureInfo("ja"));
            Assert.Equal("Fehler", title.Current());
        }
        finally
        {
            manager.ClearRuntimeResources();
            manager.UpdateCulture(LanguageManager.NeutralCulture);
        }
        // Once runtime resources are cleared and the neutral culture is set again, the built-in
        // text returns. GetObservable returns null for a key it does not know.
        Assert.Equal("Error", title.Current());
        Assert.Null(manager.GetObservable("NoSuchKey"));
    }
}
