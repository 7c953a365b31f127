// Stand-in for AvaloniaGraphControl's Edge: a directed edge from Tail to Head; the panel places the tail's layer above the head's.
namespace AvaloniaGraphControl;

public class Edge(object tail, object head)
{
    public object Tail { get; } = tail;

    public object Head { get; } = head;
}
