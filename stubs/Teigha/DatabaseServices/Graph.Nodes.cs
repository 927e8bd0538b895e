// Stand-in for the nodes of Teigha.DatabaseServices.Graph (ODA Teigha .NET API; the native OdDbGraph); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public partial class Graph
  {
    internal readonly List<GraphNode> m_nodes = new List<GraphNode>();

    /// <summary>The first node: for an xref graph, the host drawing.</summary>
    public GraphNode RootNode => m_nodes.Count == 0 ? null : m_nodes[0];
  }
}
