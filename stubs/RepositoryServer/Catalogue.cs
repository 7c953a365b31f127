// Stands in for the remote repositories' stores: the data folder's JSON files, read once at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace RepositoryServer;

public enum Kind
{
    Modpack,
    Mod,
    ResourcePack,
    ShaderPack,
    DataPack
}

public enum ReleaseType
{
    Release,
    Beta,
    Alpha
}

public record Dependency(string ProjectId, bool Required);

public record ProjectVersion(
    string Id,
    string Name,
    ReleaseType ReleaseType,
    IReadOnlyList<string> GameVersions,
    IReadOnlyList<string> Loaders,
    DateTimeOffset Published,
    IReadOnlyList<Dependency> Dependencies,
    string File)
{
    /// <summary>A version that names no loader works with any loader (resource packs, shader packs, data packs).</summary>
    public bool Fits(string? gameVersion, string? loader) =>
        (gameVersion is null || GameVersions.Contains(gameVersion, StringComparer.OrdinalIgnoreCase))
        && (loader is null || Loaders.Count == 0 || Loaders.Contains(loader, StringComparer.OrdinalIgnoreCase));
}

public record Project(
    string Id,
    string Name,
    string Author,
    Kind Kind,
    string Summary,
    string Thumbnail,
    ulong Downloads,
    IReadOnlyList<string> Tags,
    IReadOnlyList<ProjectVersion> Versions);

public record Repository(string Label, string DisplayName, IReadOnlyList<Project> Projects);

public record NewsItem(string Id, string Title, string Category, string Description, DateOnly Date, string Cover);

/// <summary>A release of the program; Package names its file in the files store.</summary>
public record Release(string Version, DateOnly Date, string Notes, string Package);

public record Catalogue(
    IReadOnlyDictionary<string, string> Loaders,
    IReadOnlyList<Repository> Repositories,
    IReadOnlyList<NewsItem> News,
    IReadOnlyList<Release> Releases)
{
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    /// <summary>Reads catalogue.json (loaders and repositories), news.json and releases.json.</summary>
    public static Catalogue Load(string folder)
    {
        var stores = Read<Stores>(folder, "catalogue.json");
        return new Catalogue(stores.Loaders, stores.Repositories, Read<List<NewsItem>>(folder, "news.json"),
            Read<List<Release>>(folder, "releases.json"));
    }

    private static T Read<T>(string folder, string name) =>
        JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(folder, name)), Json)
        ?? throw new InvalidDataException($"{name} is empty");

    private record Stores(Dictionary<string, string> Loaders, List<Repository> Repositories);
}
