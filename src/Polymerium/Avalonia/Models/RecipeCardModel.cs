namespace Polymerium.Avalonia.Models;

/// <summary>A recipe as RecipesPage lists it.</summary>
public record RecipeCardModel(string Key, string Name, string? Description, int ItemCount);
