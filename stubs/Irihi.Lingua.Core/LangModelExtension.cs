// Stand-in for Irihi.Lingua's code-side access to a key's text: an observable of it that follows
// every culture change; an unknown key gives the key itself.
using System;

namespace Irihi.Lingua.Extensions;

public static class LangModelExtension
{
    public static IObservable<string> TranslationObservable(string key) =>
        LinguaManagerAttribute.Current?.GetObservable(key) ?? new LinguaObservable<string>(key);
}
