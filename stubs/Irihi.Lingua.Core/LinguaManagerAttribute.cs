// Stand-in for Irihi.Lingua's attribute: marks the program's manager class and names its resx file.
// The marked class's static Instance is the manager that TranslateExtension reads.
using System;
using System.Linq;
using System.Reflection;

namespace Irihi.Lingua;

[AttributeUsage(AttributeTargets.Class)]
public sealed class LinguaManagerAttribute(string resourcePath) : Attribute
{
    public string ResourcePath { get; } = resourcePath;

    private static ILinguaManager? _current;

    internal static ILinguaManager? Current => _current ??= Find();

    private static ILinguaManager? Find() =>
        AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => a.GetReferencedAssemblies().Any(n => n.Name == typeof(ILinguaManager).Assembly.GetName().Name))
            .SelectMany(a => a.GetTypes())
            .Where(t => t.IsDefined(typeof(LinguaManagerAttribute)))
            .Select(t => t.GetField("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as ILinguaManager)
            .FirstOrDefault(m => m != null);
}
