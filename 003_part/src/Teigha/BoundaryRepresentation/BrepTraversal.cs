/*
 * Enumerators over boundary-representation topology. BrepTraverser<T> gets the owner's elements of
 * type T from BrepTopology.Elements and steps through them by index, from a chosen start element
 * to the last. The sealed enumerators only fix the pairing of owner type and element type.
 * ShellFaceCollection builds ShellFaceEnumerators so that foreach can walk a shell's faces, and
 * Mesh2d wraps a native mesh pointer.
 */
namespace Teigha.BoundaryRepresentation
{


// The traversers: each walks the elements its owner holds, from startFrom (or the first) to the last.
public abstract class BrepTraverser<T> : System.Collections.Generic.IEnumerator<T> where T : class
{
  /// <summary>
  /// m_first is where enumeration begins. m_i is the current index, and stays one before m_first
  /// until the first MoveNext.
  /// </summary>
  System.Collections.Generic.IList<T> m_items;
  int m_first;
  int m_i;

  internal BrepTraverser(Teigha.Runtime.DisposableWrapper owner, T startFrom)
  {
    m_items = BrepTopology.Elements<T>(owner);
    // A null startFrom starts at 0. An element not in the list gives IndexOf -1, which is clamped
    // to 0. With 5 items and startFrom at index 2, the items yielded are 2, 3 and 4.
    m_first = startFrom == null ? 0 : System.Math.Max(0, m_items.IndexOf(startFrom));
    // Starting one before m_first makes the first MoveNext land on the start element.
    m_i = m_first - 1;
  }

  public bool MoveNext()
  {
    // m_i stops at Count, so calls after the end keep returning false instead of moving further.
    if (m_i < m_items.Count) m_i++;
    return m_i < m_items.Count;
  }

  /// <summary>
  /// Reset goes back to the start element, not to index 0.
  /// </summary>
  public void Reset() { m_i = m_first - 1; }

  public T Current
  {
    // Valid only after MoveNext has returned true; otherwise m_i lies outside the list.
    get { return m_items[m_i]; }
  }

  object System.Collections.IEnumerator.Current
  {
    get { return Current; }
  }

  /// <summary>
  /// Holds nothing to release.
  /// </summary>
  public void Dispose() { }
}

/// <summary>
/// Each enumerator below binds one owner type and one element type. All of the traversal logic
/// lives in BrepTraverser.
/// </summary>
public sealed class BrepComplexEnumerator : BrepTraverser<Complex>
{
  internal BrepComplexEnumerator(Brep owner, Complex startFrom) : base(owner, startFrom) { }
}

public sealed class BrepEdgeEnumerator : BrepTraverser<Edge>
{
  internal BrepEdgeEnumerator(Brep owner, Edge startFrom) : base(owner, startFrom) { }
}

public sealed class BrepFaceEnumerator : BrepTraverser<Face>
{
  internal BrepFaceEnumerator(Brep owner, Face startFrom) : base(owner, startFrom) { }
}

public sealed class BrepShellEnumerator : BrepTraverser<Shell>
{
  internal BrepShellEnumerator(Brep owner, Shell startFrom) : base(owner, startFrom) { }
}

public sealed class BrepVertexEnumerator : BrepTraverser<Vertex>
{
  internal BrepVertexEnumerator(Brep owner, Vertex startFrom) : base(owner, startFrom) { }
}

public sealed class VertexLoopEnumerator : BrepTraverser<BoundaryLoop>
{
  internal VertexLoopEnumerator(Vertex owner, BoundaryLoop startFrom) : base(owner, startFrom) { }
}

public sealed class VertexEdgeEnumerator : BrepTraverser<Edge>
{
  internal VertexEdgeEnumerator(Vertex owner, Edge startFrom) : base(owner, startFrom) { }
}

public sealed class ComplexShellEnumerator : BrepTraverser<Shell>
{
  internal ComplexShellEnumerator(Complex owner, Shell startFrom) : base(owner, startFrom) { }
}

public sealed class EdgeLoopEnumerator : BrepTraverser<BoundaryLoop>
{
  internal EdgeLoopEnumerator(Edge owner, BoundaryLoop startFrom) : base(owner, startFrom) { }
}

public sealed class Element2dNodeEnumerator : BrepTraverser<Node>
{
  internal Element2dNodeEnumerator(Element2d owner, Node startFrom) : base(owner, startFrom) { }
}

public sealed class FaceLoopEnumerator : BrepTraverser<BoundaryLoop>
{
  internal FaceLoopEnumerator(Face owner, BoundaryLoop startFrom) : base(owner, startFrom) { }
}

public sealed class LoopEdgeEnumerator : BrepTraverser<Edge>
{
  internal LoopEdgeEnumerator(BoundaryLoop owner, Edge startFrom) : base(owner, startFrom) { }
}

public sealed class LoopVertexEnumerator : BrepTraverser<Vertex>
{
  internal LoopVertexEnumerator(BoundaryLoop owner, Vertex startFrom) : base(owner, startFrom) { }
}

public sealed class Mesh2dElement2dEnumerator : BrepTraverser<Element2d>
{
  internal Mesh2dElement2dEnumerator(Mesh2d owner, Element2d startFrom) : base(owner, startFrom) { }
}

public sealed class ShellFaceEnumerator : BrepTraverser<Face>
{
  internal ShellFaceEnumerator(Shell owner, Face startFrom) : base(owner, startFrom) { }
}


/// <summary>
/// Holds a shell and a start face. Each GetEnumerator call builds a new enumerator, so the
/// collection can be walked more than once.
/// </summary>
public sealed class ShellFaceCollection : System.Collections.Generic.IEnumerable<Face>
{
  Shell m_shell;
  Face m_face;

  public ShellFaceEnumerator GetEnumerator() {
    return new ShellFaceEnumerator(m_shell, m_face);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Face> System.Collections.Generic.IEnumerable<Face>.GetEnumerator() {
    return GetEnumerator();
  }

  internal ShellFaceCollection(Shell shell, Face face) { m_shell = shell; m_face = face; }
}


[Teigha.Runtime.WrapperAttribute("AcBrMesh2d")]
public sealed class Mesh2d : Mesh
{
  /// <summary>
  /// The pointer and the autoDelete flag are passed to Mesh unchanged.
  /// </summary>
  internal Mesh2d(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
}
}
