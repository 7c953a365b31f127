namespace Polymerium.Avalonia.Models;

/// <summary>A Java runtime found on this machine: a folder holding bin/java.</summary>
/// <param name="Home">The Java home folder.</param>
/// <param name="Name">Who built it (the release file's IMPLEMENTOR), else the folder's name.</param>
/// <param name="Version">The release file's JAVA_VERSION, or null when unknown.</param>
/// <param name="Executable">The java program in bin/.</param>
/// <param name="SelectedIndex">Its number in the list, from 1.</param>
public record RuntimePickerDialogCandidateModel(string Home, string Name, string? Version, string Executable, int SelectedIndex)
{
    public string FamilyDescription => Home;

    public string Message => Executable;
}
