namespace Polymerium.Avalonia.Models;

/// <summary>A project that a version needs (or can use, when not required).</summary>
public record ProjectDependencyModel(string Label, string ProjectId, bool IsRequired);
