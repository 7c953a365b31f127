namespace Polymerium.Avalonia.Models;

/// <summary>A loader a repository offers, by the id requests use and the name screens show.</summary>
public record LoaderBasicModel(string LoaderId, string DisplayName);
