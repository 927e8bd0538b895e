// Stand-in for Teigha.DatabaseServices.GraphNode (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  /// <summary>A node of a graph and the nodes its outgoing edges reach.</summary>
  public partial class GraphNode : Teigha.Runtime.DisposableWrapper
  {
    readonly List<GraphNode> m_out = new List<GraphNode>();

    internal GraphNode() { }

    public int NumOut => m_out.Count;

    public GraphNode Out(int index) => m_out[index];

    internal void AddOut(GraphNode node) => m_out.Add(node);
  }
}
