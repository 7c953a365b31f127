// Stand-in for AvaloniaGraphControl's layered layout: places the nodes of a directed graph in layers (Sugiyama's scheme) and routes the edges between them.
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia;

namespace AvaloniaGraphControl;

internal sealed class SugiyamaLayout
{
    private const int OrderingSweeps = 24;
    private const int PlacementRounds = 8;

    private readonly double _nodeGap;
    private readonly double _layerGap;

    // Real nodes come first (their indices are the caller's); dummies are appended for long edges.
    private readonly List<double> _width = [];
    private readonly List<int> _layer = [];
    private readonly List<List<int>> _up = [];
    private readonly List<List<int>> _down = [];
    private readonly List<double> _x = [];
    private List<List<int>> _layers = [];

    public SugiyamaLayout(double nodeGap, double layerGap)
    {
        _nodeGap = nodeGap;
        _layerGap = layerGap;
    }

    /// <summary>The top-left corner of each node, in the order of the given sizes.</summary>
    public IReadOnlyList<Point> Positions { get; private set; } = [];

    /// <summary>For each given edge, the points it passes from its tail to its head; empty for an edge from a node to itself.</summary>
    public IReadOnlyList<IReadOnlyList<Point>> Routes { get; private set; } = [];

    public Size Extent { get; private set; }

    public void Run(IReadOnlyList<Size> sizes, IReadOnlyList<(int Tail, int Head)> edges)
    {
        var count = sizes.Count;
        foreach (var size in sizes)
            AddNode(size.Width);

        // 1. Break cycles: an edge that closes a cycle is laid out reversed.
        var reversed = FindBackEdges(count, edges);
        var acyclic = new List<(int Upper, int Lower)>();
        for (var i = 0; i < edges.Count; i++)
        {
            var (tail, head) = edges[i];
            if (tail != head)
                acyclic.Add(reversed.Contains(i) ? (head, tail) : (tail, head));
        }

        // 2. Layers: each node sits one layer below the lowest node pointing at it.
        AssignLayers(count, acyclic);

        // 3. Edges that span several layers pass through a dummy node in each layer between.
        var chains = new List<List<int>>();
        for (var i = 0; i < edges.Count; i++)
        {
            var (tail, head) = edges[i];
            if (tail == head)
            {
                chains.Add([]);
                continue;
            }

            var (upper, lower) = reversed.Contains(i) ? (head, tail) : (tail, head);
            var chain = new List<int> { upper };
            for (var layer = _layer[upper] + 1; layer < _layer[lower]; layer++)
            {
                var dummy = AddNode(0d);
                _layer[dummy] = layer;
                chain.Add(dummy);
            }

            chain.Add(lower);
            for (var j = 1; j < chain.Count; j++)
            {
                _down[chain[j - 1]].Add(chain[j]);
                _up[chain[j]].Add(chain[j - 1]);
            }

            if (reversed.Contains(i))
                chain.Reverse();
            chains.Add(chain);
        }

        // 4. Order each layer to cut edge crossings, 5. then place nodes near their neighbours.
        OrderLayers();
        PlaceHorizontally();

        // 6. Stack the layers, each as tall as its tallest node; nodes are centred in their layer.
        var layerTop = new double[_layers.Count];
        var layerHeight = new double[_layers.Count];
        for (var node = 0; node < count; node++)
            layerHeight[_layer[node]] = Math.Max(layerHeight[_layer[node]], sizes[node].Height);
        for (var layer = 1; layer < _layers.Count; layer++)
            layerTop[layer] = layerTop[layer - 1] + layerHeight[layer - 1] + _layerGap;

        var left = Enumerable.Range(0, _x.Count).Select(n => _x[n] - _width[n] / 2).DefaultIfEmpty(0d).Min();
        var positions = new Point[count];
        for (var node = 0; node < count; node++)
        {
            var layer = _layer[node];
            positions[node] = new Point(_x[node] - _width[node] / 2 - left,
                                        layerTop[layer] + (layerHeight[layer] - sizes[node].Height) / 2);
        }

        Positions = positions;
        Routes = chains.Select(chain => (IReadOnlyList<Point>)Route(chain, sizes, positions, layerTop, layerHeight, left))
                       .ToList();
        Extent = _layers.Count == 0
            ? default
            : new Size(Enumerable.Range(0, _x.Count).Max(n => _x[n] + _width[n] / 2) - left,
                       layerTop[^1] + layerHeight[^1]);
    }

    private int AddNode(double width)
    {
        _width.Add(width);
        _layer.Add(0);
        _up.Add([]);
        _down.Add([]);
        _x.Add(0d);
        return _width.Count - 1;
    }

    private static HashSet<int> FindBackEdges(int count, IReadOnlyList<(int Tail, int Head)> edges)
    {
        var outgoing = Enumerable.Range(0, count).Select(_ => new List<int>()).ToArray();
        for (var i = 0; i < edges.Count; i++)
            outgoing[edges[i].Tail].Add(i);

        var back = new HashSet<int>();
        var state = new byte[count]; // 0 unseen, 1 on the path, 2 done
        var stack = new Stack<(int Node, int Next)>();
        for (var root = 0; root < count; root++)
        {
            if (state[root] != 0)
                continue;

            state[root] = 1;
            stack.Push((root, 0));
            while (stack.Count > 0)
            {
                var (node, next) = stack.Pop();
                if (next == outgoing[node].Count)
                {
                    state[node] = 2;
                    continue;
                }

                stack.Push((node, next + 1));
                var edge = outgoing[node][next];
                var head = edges[edge].Head;
                if (head == node || state[head] == 1)
                {
                    back.Add(edge);
                }
                else if (state[head] == 0)
                {
                    state[head] = 1;
                    stack.Push((head, 0));
                }
            }
        }

        return back;
    }

    private void AssignLayers(int count, List<(int Upper, int Lower)> edges)
    {
        var below = Enumerable.Range(0, count).Select(_ => new List<int>()).ToArray();
        var pending = new int[count];
        foreach (var (upper, lower) in edges)
        {
            below[upper].Add(lower);
            pending[lower]++;
        }

        var isSource = pending.Select(p => p == 0).ToArray();

        // Longest path from the sources, in topological order.
        var order = new List<int>(count);
        var ready = new Queue<int>(Enumerable.Range(0, count).Where(n => pending[n] == 0));
        while (ready.Count > 0)
        {
            var node = ready.Dequeue();
            order.Add(node);
            foreach (var lower in below[node])
            {
                _layer[lower] = Math.Max(_layer[lower], _layer[node] + 1);
                if (--pending[lower] == 0)
                    ready.Enqueue(lower);
            }
        }

        // A node that nothing points at moves down to just above its highest successor, so its
        // edges stay short.
        for (var i = order.Count - 1; i >= 0; i--)
        {
            var node = order[i];
            if (isSource[node] && below[node].Count > 0)
                _layer[node] = below[node].Min(n => _layer[n]) - 1;
        }

        var layers = count == 0 ? 0 : _layer.Take(count).Max() + 1;
        _layers = Enumerable.Range(0, layers).Select(_ => new List<int>()).ToList();
    }

    private void OrderLayers()
    {
        // Start from a depth-first order, which keeps connected nodes near each other.
        var seen = new bool[_width.Count];
        var start = new List<int>();
        void Visit(int node)
        {
            if (seen[node])
                return;
            seen[node] = true;
            start.Add(node);
            foreach (var lower in _down[node])
                Visit(lower);
        }

        for (var node = 0; node < _width.Count; node++)
            if (_up[node].Count == 0)
                Visit(node);
        for (var node = 0; node < _width.Count; node++)
            Visit(node);
        foreach (var node in start)
            _layers[_layer[node]].Add(node);

        var best = Snapshot();
        var bestCrossings = Crossings();
        for (var sweep = 0; sweep < OrderingSweeps && bestCrossings > 0; sweep++)
        {
            var downward = sweep % 2 == 0;
            if (downward)
                for (var layer = 1; layer < _layers.Count; layer++)
                    SortByBarycentre(_layers[layer], _layers[layer - 1], _up);
            else
                for (var layer = _layers.Count - 2; layer >= 0; layer--)
                    SortByBarycentre(_layers[layer], _layers[layer + 1], _down);

            var crossings = Crossings();
            if (crossings < bestCrossings)
            {
                bestCrossings = crossings;
                best = Snapshot();
            }
        }

        _layers = best;
    }

    private List<List<int>> Snapshot() => _layers.Select(layer => layer.ToList()).ToList();

    private static void SortByBarycentre(List<int> layer, List<int> fixedLayer, List<List<int>> neighbours)
    {
        var rank = new Dictionary<int, int>();
        for (var i = 0; i < fixedLayer.Count; i++)
            rank[fixedLayer[i]] = i;

        // A node without neighbours on the fixed side keeps its place.
        var keys = layer.Select((node, index) => (
            Node: node,
            Key: neighbours[node].Count == 0
                ? index * (double)fixedLayer.Count / Math.Max(1, layer.Count)
                : neighbours[node].Average(n => rank[n]),
            Index: index)).ToList();
        keys.Sort((a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : a.Index.CompareTo(b.Index));
        for (var i = 0; i < layer.Count; i++)
            layer[i] = keys[i].Node;
    }

    private int Crossings()
    {
        var total = 0;
        for (var layer = 0; layer + 1 < _layers.Count; layer++)
        {
            var rank = new Dictionary<int, int>();
            for (var i = 0; i < _layers[layer + 1].Count; i++)
                rank[_layers[layer + 1][i]] = i;

            // Two edges between the same two layers cross when their ends are in opposite order.
            var ends = new List<(int Upper, int Lower)>();
            for (var i = 0; i < _layers[layer].Count; i++)
                foreach (var lower in _down[_layers[layer][i]])
                    ends.Add((i, rank[lower]));
            for (var a = 0; a < ends.Count; a++)
                for (var b = a + 1; b < ends.Count; b++)
                    if ((ends[a].Upper - ends[b].Upper) * (ends[a].Lower - ends[b].Lower) < 0)
                        total++;
        }

        return total;
    }

    private void PlaceHorizontally()
    {
        // Packed left to right first; then each round pulls every node towards the mean of its
        // neighbours in the layer above (down the layers) or below (back up), as far as the
        // spacing in its layer allows.
        foreach (var layer in _layers)
        {
            var x = 0d;
            foreach (var node in layer)
            {
                _x[node] = x + _width[node] / 2;
                x += _width[node] + _nodeGap;
            }
        }

        for (var round = 0; round < PlacementRounds; round++)
        {
            for (var layer = 1; layer < _layers.Count; layer++)
                PlaceLayer(_layers[layer], _up);
            for (var layer = _layers.Count - 2; layer >= 0; layer--)
                PlaceLayer(_layers[layer], _down);
        }
    }

    private void PlaceLayer(List<int> layer, List<List<int>> neighbours)
    {
        if (layer.Count == 0)
            return;

        // The nearest positions to the wanted ones that keep order and spacing: with offsets that
        // take the spacing out, positions must only rise, which pooling adjacent violators solves.
        var offset = new double[layer.Count];
        for (var i = 1; i < layer.Count; i++)
            offset[i] = offset[i - 1] + (_width[layer[i - 1]] + _width[layer[i]]) / 2 + _nodeGap;

        var blocks = new List<(double Sum, int Count)>();
        for (var i = 0; i < layer.Count; i++)
        {
            var node = layer[i];
            var wanted = neighbours[node].Count == 0 ? _x[node] : neighbours[node].Average(n => _x[n]);
            blocks.Add((wanted - offset[i], 1));
            while (blocks.Count > 1 && blocks[^2].Sum / blocks[^2].Count > blocks[^1].Sum / blocks[^1].Count)
            {
                var merged = (blocks[^2].Sum + blocks[^1].Sum, blocks[^2].Count + blocks[^1].Count);
                blocks.RemoveRange(blocks.Count - 2, 2);
                blocks.Add(merged);
            }
        }

        var index = 0;
        foreach (var (sum, count) in blocks)
            for (var k = 0; k < count; k++, index++)
                _x[layer[index]] = sum / count + offset[index];
    }

    private List<Point> Route(List<int> chain, IReadOnlyList<Size> sizes, Point[] positions, double[] layerTop,
                              double[] layerHeight, double left)
    {
        var points = new List<Point>();
        for (var i = 0; i < chain.Count; i++)
        {
            var node = chain[i];
            if (node >= sizes.Count)
            {
                var layer = _layer[node];
                points.Add(new Point(_x[node] - left, layerTop[layer] + layerHeight[layer] / 2));
                continue;
            }

            // A real node is left from the side facing the next point and entered from the side
            // facing the previous one.
            var box = new Rect(positions[node], sizes[node]);
            var neighbour = i + 1 < chain.Count ? chain[i + 1] : chain[i - 1];
            var neighbourBelow = _layer[neighbour] > _layer[node];
            points.Add(new Point(box.Center.X, neighbourBelow ? box.Bottom : box.Top));
        }

        return points;
    }
}
