// Stands in for the remote repositories, the news feed and the release feed: answers each request from the catalogue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace RepositoryServer;

/// <summary>
/// An HTTP server on 127.0.0.1. Routes (GET):
/// <c>repositories</c>;
/// <c>repositories/{label}/projects?q=&amp;kind=&amp;version=&amp;loader=&amp;offset=&amp;count=</c> (search);
/// <c>repositories/{label}/projects/{id}</c>; <c>…/{id}/versions?version=&amp;loader=</c>; <c>…/{id}/page</c> (website);
/// <c>files/{name}</c>; <c>images/{name}</c>; <c>news</c>; <c>news/{id}</c> (article); <c>releases/latest</c>.
/// </summary>
public sealed class Server : IAsyncDisposable
{
    private const int DefaultPageSize = 20;
    private const int MaxPageSize = 100;

    private readonly Catalogue _catalogue;
    private readonly HttpListener _listener = new();
    private readonly Task _loop;

    private Server(int port, string dataFolder)
    {
        DataFolder = Path.GetFullPath(dataFolder);
        _catalogue = Catalogue.Load(DataFolder);
        BaseAddress = new Uri($"http://127.0.0.1:{port}/");
        _listener.Prefixes.Add(BaseAddress.ToString());
        _listener.Start();
        _loop = ListenAsync();
    }

    /// <summary>The data folder copied beside the program at build time.</summary>
    public static string DefaultDataFolder => Path.Combine(AppContext.BaseDirectory, "repository-data");

    public Uri BaseAddress { get; }
    public string DataFolder { get; }

    public static Server Start(int port, string dataFolder) => new(port, dataFolder);

    public async ValueTask DisposeAsync()
    {
        _listener.Stop();
        _listener.Close();
        await _loop;
    }

    private async Task ListenAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }

            _ = Task.Run(() => Handle(context));
        }
    }

    private void Handle(HttpListenerContext context)
    {
        var response = context.Response;
        try
        {
            var answer = context.Request.HttpMethod is "GET" or "HEAD"
                ? Route(context.Request)
                : Answer.Error(HttpStatusCode.MethodNotAllowed, "only GET is served");
            response.StatusCode = (int)answer.Status;
            response.ContentType = answer.ContentType;
            response.ContentLength64 = answer.Body.Length;
            if (context.Request.HttpMethod == "GET")
                response.OutputStream.Write(answer.Body);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            response.StatusCode = (int)HttpStatusCode.InternalServerError;
        }
        finally
        {
            try
            {
                response.Close();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
            {
                // The client went away.
            }
        }
    }

    private Answer Route(HttpListenerRequest request)
    {
        var path = request.Url!.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries)
            .Select(Uri.UnescapeDataString).ToArray();
        var query = request.QueryString;
        try
        {
            return path switch
            {
                ["repositories"] => Answer.Json(_catalogue.Repositories.Select(DescribeRepository)),
                ["repositories", var label, "projects"] => Search(FindRepository(label), query["q"],
                    ParseKind(query["kind"]), Blank(query["version"]), Blank(query["loader"]),
                    ParseInt(query["offset"], 0, 0, int.MaxValue, "offset"),
                    ParseInt(query["count"], DefaultPageSize, 1, MaxPageSize, "count")),
                ["repositories", var label, "projects", var id] => Answer.Json(DescribeProject(FindRepository(label), FindProject(label, id))),
                ["repositories", var label, "projects", var id, "versions"] => Answer.Json(FindProject(label, id).Versions
                    .Where(v => v.Fits(Blank(query["version"]), Blank(query["loader"])))
                    .OrderByDescending(v => v.Published)
                    .Select(v => DescribeVersion(FindRepository(label), v))),
                ["repositories", var label, "projects", var id, "page"] => DescribePage(FindRepository(label), FindProject(label, id)),
                ["files", var name] => Answer.Bytes(ReadStored("files", name), "application/octet-stream"),
                ["images", var name] => Answer.Bytes(ReadStored("images", name), "image/png"),
                ["news"] => Answer.Json(_catalogue.News.OrderByDescending(n => n.Date).Select(DescribeNews)),
                ["news", var id] => _catalogue.News.FirstOrDefault(n => n.Id == id) is { } item
                    ? Answer.Html(item.Title, $"<p>{Encode(item.Category)}, {item.Date:yyyy-MM-dd}</p><p>{Encode(item.Description)}</p>")
                    : throw NotFound($"no news item {id}"),
                ["releases", "latest"] => _catalogue.Releases.MaxBy(r => Version.Parse(r.Version)) is { } release
                    ? Answer.Json(DescribeRelease(release))
                    : throw NotFound("no release"),
                _ => throw NotFound($"nothing at {request.Url.AbsolutePath}")
            };
        }
        catch (RequestException e)
        {
            return Answer.Error(e.Status, e.Message);
        }
    }

    private Answer Search(Repository repository, string? text, Kind? kind, string? gameVersion,
        string? loader, int offset, int count)
    {
        var terms = (text ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        var found = repository.Projects
            .Where(p => kind is null || p.Kind == kind)
            .Where(p => p.Versions.Any(v => v.Fits(gameVersion, loader)))
            .Where(p => terms.All(term => Mentions(p, term)))
            .OrderByDescending(p => p.Downloads)
            .ThenBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
            .ToList();
        return Answer.Json(new
        {
            Total = found.Count,
            Offset = offset,
            Items = found.Skip(offset).Take(count).Select(p => DescribeProject(repository, p))
        });
    }

    private static bool Mentions(Project project, string term) =>
        project.Name.Contains(term, StringComparison.OrdinalIgnoreCase)
        || project.Summary.Contains(term, StringComparison.OrdinalIgnoreCase)
        || project.Author.Contains(term, StringComparison.OrdinalIgnoreCase)
        || project.Tags.Any(tag => tag.Contains(term, StringComparison.OrdinalIgnoreCase));

    /// <summary>What a repository offers: the kinds, game versions and loaders of its projects.</summary>
    private object DescribeRepository(Repository repository)
    {
        var versions = repository.Projects.SelectMany(p => p.Versions).ToList();
        return new
        {
            repository.Label,
            repository.DisplayName,
            Kinds = repository.Projects.Select(p => p.Kind).Distinct().Order(),
            Versions = versions.SelectMany(v => v.GameVersions).Distinct()
                .OrderByDescending(v => Version.TryParse(v, out var parsed) ? parsed : new Version()),
            Loaders = versions.SelectMany(v => v.Loaders).Distinct().Order()
                .Select(id => new { Id = id, DisplayName = _catalogue.Loaders.GetValueOrDefault(id, id) })
        };
    }

    private object DescribeProject(Repository repository, Project project) => new
    {
        repository.Label,
        project.Id,
        project.Name,
        project.Author,
        project.Summary,
        Thumbnail = new Uri(BaseAddress, $"images/{Uri.EscapeDataString(project.Thumbnail)}"),
        Website = new Uri(BaseAddress, $"repositories/{repository.Label}/projects/{project.Id}/page"),
        project.Downloads,
        Updated = project.Versions.Max(v => v.Published),
        project.Kind,
        project.Tags
    };

    private static Answer DescribePage(Repository repository, Project project) =>
        Answer.Html(project.Name,
            $"<p>{Encode(project.Summary)}</p><p>by {Encode(project.Author)} in {Encode(repository.DisplayName)}</p>");

    private object DescribeVersion(Repository repository, ProjectVersion version)
    {
        var bytes = ReadStored("files", version.File);
        return new
        {
            version.Id,
            version.Name,
            version.ReleaseType,
            version.GameVersions,
            version.Loaders,
            version.Published,
            Dependencies = version.Dependencies.Select(d => new { repository.Label, d.ProjectId, d.Required }),
            File = new
            {
                Name = version.File,
                Size = bytes.Length,
                Sha1 = Convert.ToHexStringLower(SHA1.HashData(bytes)),
                Url = new Uri(BaseAddress, $"files/{Uri.EscapeDataString(version.File)}")
            }
        };
    }

    private object DescribeNews(NewsItem item) => new
    {
        item.Title,
        item.Category,
        item.Description,
        item.Date,
        Cover = new Uri(BaseAddress, $"images/{Uri.EscapeDataString(item.Cover)}"),
        Link = new Uri(BaseAddress, $"news/{Uri.EscapeDataString(item.Id)}")
    };

    /// <summary>The release with its package's address, served with the other files.</summary>
    private object DescribeRelease(Release release) => new
    {
        release.Version,
        release.Date,
        release.Notes,
        Package = new Uri(BaseAddress, $"files/{Uri.EscapeDataString(release.Package)}")
    };

    private Repository FindRepository(string label) =>
        _catalogue.Repositories.FirstOrDefault(r => r.Label == label) ?? throw NotFound($"no repository {label}");

    private Project FindProject(string label, string id) =>
        FindRepository(label).Projects.FirstOrDefault(p => p.Id == id) ?? throw NotFound($"no project {id}");

    /// <summary>A file of one of the data folder's stores, never a path outside it.</summary>
    private byte[] ReadStored(string store, string name)
    {
        var path = Path.Combine(DataFolder, store, name);
        return Path.GetFileName(name) == name && name is not ("." or "..") && File.Exists(path)
            ? File.ReadAllBytes(path)
            : throw NotFound($"no file {name}");
    }

    private static string? Blank(string? value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    private static Kind? ParseKind(string? value) =>
        Blank(value) is not { } text ? null
        : Enum.TryParse<Kind>(text, true, out var kind) && !int.TryParse(text, out _) ? kind
        : throw new RequestException(HttpStatusCode.BadRequest, $"unknown kind {text}");

    private static int ParseInt(string? value, int fallback, int min, int max, string name) =>
        Blank(value) is not { } text ? fallback
        : int.TryParse(text, out var number) && number >= min && number <= max ? number
        : throw new RequestException(HttpStatusCode.BadRequest, $"{name} must be a number from {min} to {max}");

    private static RequestException NotFound(string message) => new(HttpStatusCode.NotFound, message);

    private static string Encode(string text) => WebUtility.HtmlEncode(text);

    private sealed class RequestException(HttpStatusCode status, string message) : Exception(message)
    {
        public HttpStatusCode Status { get; } = status;
    }

    private sealed record Answer(HttpStatusCode Status, string ContentType, byte[] Body)
    {
        public static Answer Json(object value) =>
            new(HttpStatusCode.OK, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(value, Catalogue.Json));

        public static Answer Bytes(byte[] body, string contentType) => new(HttpStatusCode.OK, contentType, body);

        public static Answer Html(string title, string body) =>
            new(HttpStatusCode.OK, "text/html; charset=utf-8",
                Encoding.UTF8.GetBytes($"<!doctype html><title>{Encode(title)}</title><h1>{Encode(title)}</h1>{body}"));

        public static Answer Error(HttpStatusCode status, string message) =>
            new(status, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(new { Error = message }, Catalogue.Json));
    }
}
