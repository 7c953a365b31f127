/*
 * Builds a package dependency graph in the background. The constructor counts the instance's
 * packages and starts LoadAsync, exposing it as Loading. LoadAsync fetches each enabled package's
 * project and versions and makes one node per "label:projectId" key. It then turns the chosen
 * version's dependencies into edges, and at the end fills the per-node counts, the Graph and the
 * totals. SelectNode reads the same node map and edge list to list a node's neighbours, so it only
 * finds anything once loading is done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AvaloniaGraphControl;
using Avalonia.Media.Imaging;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Polymerium.Avalonia.Models;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.ModalModels;

/// <summary>
/// The graph of an instance's enabled packages (its key the parameter) and what they depend on,
/// read from the repositories' versions: the pinned version of each package, else the newest
/// that fits the instance. A required dependency the instance lacks is a missing node.
/// </summary>
public partial class InstanceDependencyGraphModalModel : ObservableObject
{
    /// <summary>
    /// One client serves thumbnail downloads for every instance of this model. Each request gives
    /// up after 30 seconds.
    /// </summary>
    private static readonly HttpClient Images = new() { Timeout = TimeSpan.FromSeconds(30) };
    /// <summary>
    /// Keyed by KeyOf, so a package depended on by several others still has a single node.
    /// </summary>
    private readonly Dictionary<string, DependencyGraphNode> _nodes = new();
    private readonly List<(DependencyGraphNode Tail, DependencyGraphNode Head, bool Required)> _edges = [];

    public InstanceDependencyGraphModalModel(string key, InstanceStore store, RepositoryClient client)
    {
        var profile = store[key];
        TotalPackageCount = profile.Packages.Count;
        HiddenPackageCount = profile.Packages.Count(p => !p.IsEnabled);
        // The constructor does not wait for the load. Any error not caught inside LoadAsync
        // surfaces only through Loading.
        Loading = LoadAsync(profile, client);
    }

    /// <summary>The load started by the constructor.</summary>
    public Task Loading { get; }

    [ObservableProperty]
    public partial Graph? Graph { get; private set; }

    [ObservableProperty]
    public partial bool IsLoading { get; private set; } = true;

    [ObservableProperty]
    public partial DependencyGraphNode? SelectedNode { get; private set; }

    [ObservableProperty]
    public partial IReadOnlyList<DependencyEntry> SelectedDependencies { get; private set; } = [];

    [ObservableProperty]
    public partial IReadOnlyList<DependencyEntry> SelectedDependents { get; private set; } = [];

    public int TotalPackageCount { get; }
    public int HiddenPackageCount { get; }

    [ObservableProperty]
    public partial int VisiblePackageCount { get; private set; }

    [ObservableProperty]
    public partial int DependencyCount { get; private set; }

    [ObservableProperty]
    public partial int MissingCount { get; private set; }

    /// <summary>Selects the node of the key (null clears the selection) and lists its neighbours.</summary>
    [RelayCommand]
    private void SelectNode(string? key)
    {
        // Clearing the old node's flag first keeps at most one node marked selected.
        if (SelectedNode is { } old) old.IsSelected = false;
        SelectedNode = key is null ? null : _nodes.GetValueOrDefault(key);
        if (SelectedNode is not { } node)
        {
            (SelectedDependencies, SelectedDependents) = ([], []);
            return;
        }
        node.IsSelected = true;
        // Dependencies are the edges where the node is the tail; dependents are the edges where it
        // is the head.
        SelectedDependencies = _edges.Where(e => e.Tail == node)
                                     .Select(e => new DependencyEntry(e.Head.Key, e.Head.Name, e.Head.IsMissing, e.Required)).ToList();
        SelectedDependents = _edges.Where(e => e.Head == node)
                                   .Select(e => new DependencyEntry(e.Tail.Key, e.Tail.Name, e.Tail.IsMissing, e.Required)).ToList();
    }

    private async Task LoadAsync(InstanceProfile profile, RepositoryClient client)
    {
        try
        {
            var packages = profile.Packages.Where(p => p.IsEnabled).ToList();
            var dependencies = new Dictionary<string, IReadOnlyList<ProjectDependencyModel>>();
            foreach (var package in packages)
            {
                var key = KeyOf(package.Label, package.ProjectId);
                try
                {
                    var project = await client.GetProjectAsync(package.Label, package.ProjectId);
                    var node = _nodes[key] = new DependencyGraphNode(key, project.Name, project.Author, project.Kind, package.Label, false);
                    // Not awaited, so the graph can appear before its pictures; LoadThumbnailAsync
                    // swallows its own errors.
                    _ = LoadThumbnailAsync(node, project.Thumbnail);
                    var versions = await client.GetVersionsAsync(package.Label, package.ProjectId);
                    // With a pinned VersionId, only that exact version counts, and if it is not
                    // listed the package gets no dependencies. Unpinned, the first version listing
                    // the instance's game version (and its loader, when set) is used, else the
                    // first version of all.
                    var version = package.VersionId is { } id
                        ? versions.FirstOrDefault(v => v.VersionId == id)
                        : versions.FirstOrDefault(v => v.GameVersions.Contains(profile.Version)
                                                       && (profile.Loader is null || v.Loaders.Contains(profile.Loader)))
                          ?? versions.FirstOrDefault();
                    dependencies[key] = version?.Dependencies ?? [];
                }
                catch (Exception e) when (e is RepositoryException or HttpRequestException or TaskCanceledException)
                {
                    // A package whose project or versions can't be fetched stays in the graph as a
                    // missing node, named by its project id.
                    _nodes[key] = new DependencyGraphNode(key, package.ProjectId, string.Empty, null, package.Label, true);
                    dependencies[key] = [];
                }
            }
            // This pass runs only after every enabled package has its node, so a dependency on
            // another enabled package links to that node instead of making a missing one.
            foreach (var (key, list) in dependencies)
                foreach (var dependency in list)
                {
                    var head = KeyOf(dependency.Label, dependency.ProjectId);
                    if (!_nodes.TryGetValue(head, out var node))
                    {
                        // An optional dependency the instance lacks is dropped. A required one
                        // gets a missing node, made once and reused by later edges to the same
                        // key.
                        if (!dependency.IsRequired) continue;
                        node = _nodes[head] = new DependencyGraphNode(head, dependency.ProjectId, string.Empty, null, dependency.Label, true);
                    }
                    _edges.Add((_nodes[key], node, dependency.IsRequired));
                }
            foreach (var node in _nodes.Values)
            {
                // Counts are taken over the finished edge list, so they include edges to missing
                // nodes.
                node.DependencyCount = _edges.Count(e => e.Tail == node);
                node.DependentCount = _edges.Count(e => e.Head == node);
            }
            var graph = new Graph();
            foreach (var node in _nodes.Values) graph.Nodes.Add(node);
            foreach (var (tail, head, _) in _edges) graph.Edges.Add(new Edge(tail, head));
            Graph = graph;
            // This counts enabled packages only. Missing nodes added for absent dependencies show
            // in MissingCount, not here.
            VisiblePackageCount = packages.Count;
            DependencyCount = _edges.Count;
            MissingCount = _nodes.Values.Count(n => n.IsMissing);
        }
        finally
        {
            // The finally clears the flag even when an unexpected error escapes and faults
            // Loading.
            IsLoading = false;
        }
    }

    private static async Task LoadThumbnailAsync(DependencyGraphNode node, Uri? address)
    {
        if (address is null) return;
        try
        {
            var bytes = await Images.GetByteArrayAsync(address);
            // The decoded picture is set on a node that is already in the graph.
            node.Thumbnail = new Bitmap(new MemoryStream(bytes));
        }
        catch (Exception)
        {
            // Whatever keeps the picture from loading, the node stays without it.
        }
    }

    /// <summary>
    /// Example: label "a" and project "b" give the key "a:b".
    /// </summary>
    private static string KeyOf(string label, string projectId) => $"{label}:{projectId}";
}
