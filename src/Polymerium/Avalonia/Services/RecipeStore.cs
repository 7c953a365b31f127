using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.Messaging;
using Polymerium.Avalonia.Models;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// The recipes: recipes/&lt;key&gt;.json each, the key made from the name. An exported recipe is the
/// same JSON, so a file written by <see cref="Export" /> is read back by <see cref="Import" />.
/// Each change is announced as a <see cref="RecipeChangedMessage" />.
/// </summary>
public class RecipeStore
{
    private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web)
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() }
    };

    private readonly Dictionary<string, Recipe> _recipes = new(StringComparer.OrdinalIgnoreCase);

    public RecipeStore()
    {
        if (!Directory.Exists(Root)) return;
        foreach (var path in Directory.GetFiles(Root, "*.json"))
            try
            {
                _recipes[Path.GetFileNameWithoutExtension(path)] = Read(path);
            }
            catch (InvalidDataException)
            {
                // A recipe that cannot be read is left alone on disk and not listed.
            }
    }

    public static string Root => Path.Combine(Program.DataFolder, "recipes");

    public static string PathOf(string key) => Path.Combine(Root, key + ".json");

    public IReadOnlyCollection<string> Keys => _recipes.Keys;

    public Recipe this[string key] =>
        _recipes.TryGetValue(key, out var recipe) ? recipe : throw new KeyNotFoundException($"No recipe '{key}'");

    public bool Contains(string key) => _recipes.ContainsKey(key);

    public void Save(string key)
    {
        Directory.CreateDirectory(Root);
        File.WriteAllText(PathOf(key), JsonSerializer.Serialize(this[key], Options));
        WeakReferenceMessenger.Default.Send(new RecipeChangedMessage(key));
    }

    /// <summary>Throws ArgumentException for an empty name.</summary>
    public string Create(string name, string? description) =>
        Add(new Recipe { Name = name, Description = description, CreatedAt = DateTimeOffset.Now });

    public void Delete(string key)
    {
        File.Delete(PathOf(key));
        _recipes.Remove(key);
        WeakReferenceMessenger.Default.Send(new RecipeChangedMessage(key));
    }

    /// <summary>Adds the recipe a file holds under a key of its own; throws InvalidDataException when it holds none.</summary>
    public string Import(string path)
    {
        var recipe = Read(path);
        recipe.CreatedAt = DateTimeOffset.Now;
        return Add(recipe);
    }

    public void Export(string key, string path) => File.WriteAllText(path, JsonSerializer.Serialize(this[key], Options));

    private string Add(Recipe recipe)
    {
        recipe.Name = recipe.Name.Trim();
        recipe.Description = string.IsNullOrWhiteSpace(recipe.Description) ? null : recipe.Description.Trim();
        if (recipe.Name.Length == 0) throw new ArgumentException("A recipe needs a name", nameof(recipe));
        var stem = string.Join('-', new string(recipe.Name.Select(c => char.IsLetterOrDigit(c) ? char.ToLowerInvariant(c) : ' ').ToArray())
            .Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (stem.Length == 0) stem = "recipe";
        var key = stem;
        for (var i = 2; _recipes.ContainsKey(key) || File.Exists(PathOf(key)); i++) key = $"{stem}-{i}";
        _recipes[key] = recipe;
        Save(key);
        return key;
    }

    private static Recipe Read(string path)
    {
        try
        {
            using var file = File.OpenRead(path);
            var recipe = JsonSerializer.Deserialize<Recipe>(file, Options);
            return recipe is { Name.Length: > 0, Items: not null }
                   && recipe.Items.All(p => p is { Label.Length: > 0, ProjectId.Length: > 0, Tags: not null })
                ? recipe
                : throw new InvalidDataException($"{path} lacks the name or the packages of a recipe");
        }
        catch (JsonException e)
        {
            throw new InvalidDataException($"{path} is not readable as a recipe", e);
        }
    }
}

/// <summary>A recipe has been added, changed or deleted.</summary>
public record RecipeChangedMessage(string Key);
