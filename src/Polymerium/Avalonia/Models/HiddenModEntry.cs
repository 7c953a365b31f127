namespace Polymerium.Avalonia.Models;

/// <summary>
/// A mod jar embedded in another jar (under its META-INF/jars), as the jar-in-jar scanner lists it.
/// </summary>
/// <param name="FileName">The embedded jar's entry path.</param>
/// <param name="ContainerName">The file name of the jar that carries it.</param>
/// <param name="Duplicate">The same mod is also a jar of its own or embedded elsewhere.</param>
public record HiddenModEntry(
    string DisplayName,
    string? ModId,
    string? Version,
    string FileName,
    string ContainerName,
    bool Duplicate);
