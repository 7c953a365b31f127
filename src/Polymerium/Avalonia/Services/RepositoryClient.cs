/*
 * Wraps one HttpClient with a fixed base address and maps the services' JSON into the app's models
 * through private records. The JSON is read with web defaults and enums as names. Every request
 * goes through SendAsync, which turns connection failures, timeouts and unreadable bodies into
 * RepositoryException, and EnsureSuccessAsync does the same for non-success status codes.
 * Downloads are written to a .part file that is moved into place only once complete. Package files
 * are checked against their SHA-1 both before they are reused and after they are fetched. Names
 * from the repository become path segments only after Segment has accepted them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Polymerium.Avalonia.Models;
using TridentCore.Abstractions.Repositories.Resources;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Reads the remote services: the repositories (search, projects, versions, files), the news feed
/// and the release feed. Every failure to reach or read them becomes a <see cref="RepositoryException" />.
/// </summary>
public sealed class RepositoryClient : IDisposable
{
    /// <summary>Names the services' base address in place of <see cref="DefaultBaseAddress" />.</summary>
    public const string BaseAddressVariable = "REPOSITORY_BASE_URL";

    public static readonly Uri DefaultBaseAddress = new("http://127.0.0.1:5180/");

    /// <summary>
    /// Web defaults match camelCase field names without case, and the converter reads enums such as
    /// kinds and release types by name.
    /// </summary>
    private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    private readonly HttpClient _http;

    /// <summary>
    /// An unset, empty or relative value in the variable falls back to the default address.
    /// </summary>
    public RepositoryClient() : this(
        Uri.TryCreate(Environment.GetEnvironmentVariable(BaseAddressVariable), UriKind.Absolute, out var address)
            ? address
            : DefaultBaseAddress)
    {
    }

    /// <summary>
    /// Connecting may take 5 seconds and a request 30. A request timeout surfaces as
    /// TaskCanceledException, which SendAsync reports as no answer in time.
    /// </summary>
    public RepositoryClient(Uri baseAddress) =>
        _http = new HttpClient(new SocketsHttpHandler { ConnectTimeout = TimeSpan.FromSeconds(5) })
        {
            // A trailing slash keeps the relative paths below under the base's own path.
            BaseAddress = baseAddress.AbsoluteUri.EndsWith('/') ? baseAddress : new Uri(baseAddress.AbsoluteUri + "/"),
            Timeout = TimeSpan.FromSeconds(30)
        };

    public Uri BaseAddress => _http.BaseAddress!;

    public void Dispose() => _http.Dispose();

    public async Task<IReadOnlyList<RepositoryBasicModel>> GetRepositoriesAsync(CancellationToken token = default)
    {
        var repositories = await GetAsync<List<RepositoryData>>("repositories", token).ConfigureAwait(false);
        return repositories
            .Select(r => new RepositoryBasicModel(r.Label, r.DisplayName, r.Kinds, r.Versions,
                r.Loaders.Select(l => new LoaderBasicModel(l.Id, l.DisplayName)).ToList()))
            .ToList();
    }

    /// <summary>The results of a search, fetched a page at a time as the screen asks for more.</summary>
    public IncrementalCollection<ExhibitModel> Search(string label, string? query, ResourceKind? kind,
        string? gameVersion, string? loader, int pageSize = 20) =>
        new((offset, token) => SearchAsync(label, query, kind, gameVersion, loader, offset, pageSize, token));

    public async Task<IncrementalPage<ExhibitModel>> SearchAsync(string label, string? query, ResourceKind? kind,
        string? gameVersion, string? loader, int offset, int count, CancellationToken token = default)
    {
        // offset and count are always sent, while blank parameters are left out. For example,
        // query map, offset 40 and count 20 give ?q=map&offset=40&count=20.
        var parameters = Query(("q", query), ("kind", kind?.ToString()), ("version", gameVersion), ("loader", loader),
            ("offset", offset.ToString()), ("count", count.ToString()));
        // The label is escaped as one path segment, so a slash in it cannot reach another route.
        var page = await GetAsync<SearchData>($"repositories/{Escape(label)}/projects{parameters}", token)
            .ConfigureAwait(false);
        // Total is the repository's count of all matches, not the size of this page.
        return new IncrementalPage<ExhibitModel>(page.Items.Select(p => new ExhibitModel(p.ToProject())).ToList(),
            page.Total);
    }

    public async Task<Project> GetProjectAsync(string label, string projectId, CancellationToken token = default) =>
        (await GetAsync<ProjectData>($"repositories/{Escape(label)}/projects/{Escape(projectId)}", token)
            .ConfigureAwait(false)).ToProject();

    /// <summary>The project's versions, newest first, limited to a game version and a loader when given.</summary>
    public async Task<IReadOnlyList<ProjectVersionModel>> GetVersionsAsync(string label, string projectId,
        string? gameVersion = null, string? loader = null, CancellationToken token = default)
    {
        // Without a version or a loader the query string is empty and every version comes back.
        // PlaceAsync relies on this for pinned packages.
        var versions = await GetAsync<List<VersionData>>(
                $"repositories/{Escape(label)}/projects/{Escape(projectId)}/versions{Query(("version", gameVersion), ("loader", loader))}",
                token)
            .ConfigureAwait(false);
        return versions
            .Select(v => new ProjectVersionModel(label, projectId, v.Id, v.Name, v.ReleaseType, v.GameVersions,
                v.Loaders, v.Published,
                v.Dependencies.Select(d => new ProjectDependencyModel(d.Label, d.ProjectId, d.Required)).ToList(),
                v.File.Name, v.File.Size, v.File.Sha1, v.File.Url))
            .ToList();
    }

    /// <summary>
    /// Puts the version's file into the data folder's cache (cache/packages/label/project/version/file)
    /// unless it is there already, checks it against the repository's hash, and returns its path.
    /// </summary>
    public async Task<string> DownloadAsync(ProjectVersionModel version, CancellationToken token = default)
    {
        // Each part is a name from the repository, and Segment throws on a name such as .. instead
        // of letting it leave the cache.
        var folder = Path.Combine(Program.DataFolder, "cache", "packages", Segment(version.Label),
            Segment(version.ProjectId), Segment(version.VersionId));
        var path = Path.Combine(folder, Segment(version.FileName));
        // A cached file is reused only when its hash matches, so a stale or damaged file is
        // fetched again. The comparison is ordinal against lowercase hex, so a hash given in
        // uppercase never matches.
        if (File.Exists(path) && await HashAsync(path, token).ConfigureAwait(false) == version.FileSha1)
            return path;

        Directory.CreateDirectory(folder);
        // Writing to a .part file keeps a half-written download from ever appearing under the
        // final name.
        var partial = path + ".part";
        await FetchAsync(version.Download, partial, token).ConfigureAwait(false);

        // A mismatch deletes the partial file and throws, so no unverified file is kept.
        if (await HashAsync(partial, token).ConfigureAwait(false) != version.FileSha1)
        {
            File.Delete(partial);
            throw new RepositoryException($"{version.FileName} does not match the repository's hash");
        }

        // Overwrites any stale file of the same name.
        File.Move(partial, path, true);
        return path;
    }

    /// <summary>The news items, newest first.</summary>
    public async Task<IReadOnlyList<MinecraftNewsModel>> GetNewsAsync(CancellationToken token = default) =>
        (await GetAsync<List<NewsData>>("news", token).ConfigureAwait(false))
        .Select(n => new MinecraftNewsModel(n.Title, n.Category, n.Description, n.Date, n.Cover, n.Link))
        .ToList();

    public async Task<ProgramReleaseModel> GetLatestReleaseAsync(CancellationToken token = default)
    {
        var release = await GetAsync<ReleaseData>("releases/latest", token).ConfigureAwait(false);
        return new ProgramReleaseModel(release.Version, release.Date, release.Notes, release.Package);
    }

    /// <summary>Puts the release's package into the data folder (cache/updates/file) and returns its path.</summary>
    public async Task<string> DownloadReleaseAsync(ProgramReleaseModel release, CancellationToken token = default)
    {
        var folder = Path.Combine(Program.DataFolder, "cache", "updates");
        // The file name is the package address's last segment, unescaped and then checked. For
        // example, …/Setup%20App.zip gives Setup App.zip.
        var path = Path.Combine(folder, Segment(Uri.UnescapeDataString(release.Package.Segments[^1])));
        Directory.CreateDirectory(folder);
        // Unlike package files, a release has no hash to check, and it is fetched again every
        // time.
        await FetchAsync(release.Package, path + ".part", token).ConfigureAwait(false);
        File.Move(path + ".part", path, true);
        return path;
    }

    /// <summary>Writes the file at the address to the path.</summary>
    private Task FetchAsync(Uri address, string path, CancellationToken token) =>
        SendAsync(async () =>
        {
            // ResponseHeadersRead streams the body into the file instead of buffering all of it in
            // memory first.
            using var response = await _http.GetAsync(address, HttpCompletionOption.ResponseHeadersRead, token)
                .ConfigureAwait(false);
            await EnsureSuccessAsync(response, token).ConfigureAwait(false);
            await using var file = File.Create(path);
            await response.Content.CopyToAsync(file, token).ConfigureAwait(false);
            // True is returned only so the body fits SendAsync's Func<Task<T>>.
            return true;
        }, token);

    private Task<T> GetAsync<T>(string path, CancellationToken token) =>
        SendAsync(async () =>
        {
            using var response = await _http.GetAsync(path, token).ConfigureAwait(false);
            await EnsureSuccessAsync(response, token).ConfigureAwait(false);
            // A JSON null body throws, so callers never receive null.
            return await response.Content.ReadFromJsonAsync<T>(Json, token).ConfigureAwait(false)
                   ?? throw new RepositoryException($"{path} answered nothing");
        }, token);

    /// <summary>Turns the ways a request can fail into a RepositoryException; the caller's own cancellation stays as it is.</summary>
    private async Task<T> SendAsync<T>(Func<Task<T>> send, CancellationToken token)
    {
        try
        {
            return await send().ConfigureAwait(false);
        }
        catch (HttpRequestException e)
        {
            // Failures to connect or transfer arrive as HttpRequestException. RepositoryExceptions
            // thrown inside, such as for a bad status, pass through unchanged.
            throw new RepositoryException($"{BaseAddress} could not be reached: {e.Message}", e);
        }
        catch (TaskCanceledException e) when (!token.IsCancellationRequested)
        {
            // A cancellation while the caller's token is not cancelled can only be the client's
            // own timeout. The caller's own cancellation passes through unchanged.
            throw new RepositoryException($"{BaseAddress} did not answer in time", e);
        }
        catch (Exception e) when (e is JsonException or NotSupportedException)
        {
            // JsonException covers malformed or mismatched JSON. NotSupportedException covers a
            // content type that ReadFromJsonAsync cannot read.
            throw new RepositoryException($"{BaseAddress} answered something unreadable: {e.Message}", e);
        }
    }

    private static async Task EnsureSuccessAsync(HttpResponseMessage response, CancellationToken token)
    {
        if (response.IsSuccessStatusCode)
            return;
        // The whole response body goes into the message, whatever its length.
        var body = await response.Content.ReadAsStringAsync(token).ConfigureAwait(false);
        throw new RepositoryException(
            $"{response.RequestMessage?.RequestUri} answered {(int)response.StatusCode}: {body}");
    }

    private static async Task<string> HashAsync(string path, CancellationToken token)
    {
        await using var file = File.OpenRead(path);
        // Gives 40 lowercase hex characters, the form that DownloadAsync compares against the
        // repository's hash.
        return Convert.ToHexStringLower(await SHA1.HashDataAsync(file, token).ConfigureAwait(false));
    }

    /// <summary>A name the repository gave, used as one path segment; never a way out of the cache.</summary>
    private static string Segment(string name) =>
        name is not ("" or "." or "..") && Path.GetFileName(name) == name && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
            ? name
            : throw new RepositoryException($"'{name}' cannot be a file name");

    private static string Escape(string segment) => Uri.EscapeDataString(segment);

    private static string Query(params (string Name, string? Value)[] parameters)
    {
        var given = parameters.Where(p => !string.IsNullOrWhiteSpace(p.Value))
            .Select(p => $"{p.Name}={Uri.EscapeDataString(p.Value!)}")
            .ToList();
        // Returns an empty string when no parameter is left, so no lone ? is appended.
        return given.Count == 0 ? "" : "?" + string.Join('&', given);
    }

    /// <summary>
    /// These records mirror the JSON bodies, and their property names are matched through the web
    /// defaults.
    /// </summary>
    private record RepositoryData(
        string Label,
        string DisplayName,
        List<ResourceKind> Kinds,
        List<string> Versions,
        List<LoaderData> Loaders);

    private record LoaderData(string Id, string DisplayName);

    private record SearchData(int Total, List<ProjectData> Items);

    private record ProjectData(
        string Label,
        string Id,
        string Name,
        string Author,
        string Summary,
        Uri? Thumbnail,
        Uri? Website,
        ulong Downloads,
        DateTimeOffset Updated,
        ResourceKind Kind,
        List<string> Tags)
    {
        /// <summary>
        /// The Project constructor takes Kind before Downloads, the reverse of this record's order.
        /// </summary>
        public Project ToProject() =>
            new(Label, Id, Name, Author, Summary, Thumbnail, Website, Kind, Downloads, Updated, Tags);
    }

    private record VersionData(
        string Id,
        string Name,
        ReleaseType ReleaseType,
        List<string> GameVersions,
        List<string> Loaders,
        DateTimeOffset Published,
        List<DependencyData> Dependencies,
        FileData File);

    private record DependencyData(string Label, string ProjectId, bool Required);

    private record FileData(string Name, long Size, string Sha1, Uri Url);

    private record NewsData(string Title, string Category, string Description, DateOnly Date, Uri Cover, Uri Link);

    private record ReleaseData(string Version, DateOnly Date, string Notes, Uri Package);
}
