// Stand-in for Irihi.Lingua's manager interface: what a class marked [LinguaManager] offers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Irihi.Lingua;

public interface ILinguaManager
{
    CultureInfo CurrentCulture { get; }
    IObservable<CultureInfo> CultureChanges { get; }
    void UpdateCulture(CultureInfo culture);
    IObservable<string> GetObservable(string key);
    void AddResources(CultureInfo culture, IReadOnlyDictionary<string, string> resources);
    IReadOnlyDictionary<CultureInfo, string> GetTranslations(LinguaObservableString observable);
    void ClearRuntimeResources();
}
