// Stand-in for Irihi.Lingua's text tables: texts per culture, resolved along the culture's parents.
using System.Collections.Generic;
using System.Globalization;

namespace Irihi.Lingua;

public class LinguaRuntimeResources
{
    private readonly Dictionary<CultureInfo, Dictionary<string, string>> _tables = new();

    public void Add(CultureInfo culture, IReadOnlyDictionary<string, string> resources)
    {
        if (!_tables.TryGetValue(culture, out var table)) _tables[culture] = table = new Dictionary<string, string>();
        foreach (var (key, value) in resources) table[key] = value;
    }

    public void Clear() => _tables.Clear();

    /// <summary>
    /// The texts of the culture merged over those of its parents (zh-Hans-CN over zh-Hans over zh);
    /// null where neither the culture nor a parent has any.
    /// </summary>
    public IReadOnlyDictionary<string, string>? Resolve(CultureInfo culture)
    {
        var chain = new List<Dictionary<string, string>>();
        for (var c = culture; ; c = c.Parent)
        {
            if (_tables.TryGetValue(c, out var table)) chain.Add(table);
            if (c.Equals(CultureInfo.InvariantCulture)) break;
        }
        if (chain.Count == 0) return null;
        var merged = new Dictionary<string, string>();
        for (var i = chain.Count - 1; i >= 0; i--)
            foreach (var (key, value) in chain[i]) merged[key] = value;
        return merged;
    }

    public IEnumerable<KeyValuePair<CultureInfo, string>> GetAllValuesForKey(string key)
    {
        foreach (var (culture, table) in _tables)
            if (table.TryGetValue(key, out var value)) yield return new KeyValuePair<CultureInfo, string>(culture, value);
    }
}
