// Stand-in for AvaloniaGraphControl's Graph: the nodes and directed edges that a GraphPanel lays out.
using System.Collections.Generic;

namespace AvaloniaGraphControl;

public class Graph
{
    /// <summary>The edges; their ends are nodes of the graph without being listed in <see cref="Nodes"/>.</summary>
    public IList<Edge> Edges { get; } = new List<Edge>();

    /// <summary>Nodes to show besides the ends of the edges, such as nodes without any edge.</summary>
    public IList<object> Nodes { get; } = new List<object>();
}
