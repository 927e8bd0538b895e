/*
 * Managed wrappers over a native boundary-representation library, where each class deriving from
 * DisposableWrapper stands for one native object and returns it through a typed GetImpObj accessor
 * for native calls. Topology is walked through small collection classes. A Brep gives complexes,
 * shells, faces, edges and vertices; a Complex gives shells, a Shell faces, a Face or Edge loops,
 * a BoundaryLoop edges and vertices, and a Vertex edges and loops. Each collection stores only its
 * owner and an optional starting element, and it builds a new enumerator on every GetEnumerator
 * call, so no iteration state lives in the collection. Equality of topology wrappers, hits and
 * mesh controls is decided by native comparison. MassProperties copies a native mass record into
 * managed values once, and an exception type carries an ErrorStatus through serialization.
 */
namespace Teigha.BoundaryRepresentation
{


/// <summary>
/// Declared as Exception inside this namespace, so an unqualified Exception here resolves to this
/// type and not to System.Exception; the constructor taking innerException therefore accepts only
/// this type as the inner exception.
/// </summary>
[System.Serializable]
public class Exception : System.Exception, System.Runtime.Serialization.ISerializable
{
  /// <summary>
  /// Status carried with the error; the parameterless constructor sets it to InvalidInput, and it
  /// is written to and read from the serialized entry named "ErrorStatus".
  /// </summary>
  ErrorStatus m_es;

  public Exception(Teigha.BoundaryRepresentation.ErrorStatus es
, string message
, Exception innerException
)
    : base(message, innerException)
  {
    m_es = es;
  }

  /// <summary>
  /// Adds the status to the data the base exception writes; the key and the int form must match
  /// what the deserializing constructor reads back, or the status is lost on a round trip.
  /// </summary>
  [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
  public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info
, System.Runtime.Serialization.StreamingContext context
)
  {
    // Rejects a null info before anything is written to it.
    if (info == null) throw new System.ArgumentNullException("info");
    base.GetObjectData(info, context);
    info.AddValue("ErrorStatus", (int)m_es);
    System.GC.KeepAlive(this);
  }

  /// <summary>
  /// Deserializing constructor: the base restores message and inner exception, then the int stored
  /// under "ErrorStatus" is cast back to the enum; a missing entry makes GetInt32 throw a
  /// SerializationException.
  /// </summary>
  public Exception(System.Runtime.Serialization.SerializationInfo info
, System.Runtime.Serialization.StreamingContext context
)
    : base(info, context) {
    if (info == null) throw new System.ArgumentNullException("info");
    m_es = (Teigha.BoundaryRepresentation.ErrorStatus)info.GetInt32("ErrorStatus");
    System.GC.KeepAlive(this);
  }

  public Exception(Teigha.BoundaryRepresentation.ErrorStatus es
, string message
)
    : base(message)
  {
    m_es = es;
  }

  public Exception(Teigha.BoundaryRepresentation.ErrorStatus es
)
    : base() {
    m_es = es;
  }

  /// <summary>
  /// With no status given this falls back to InvalidInput, and message and inner exception keep the
  /// base defaults.
  /// </summary>
  public Exception() {
    m_es = Teigha.BoundaryRepresentation.ErrorStatus.InvalidInput;
  }

  /// <summary>
  /// Writable after construction; whatever value is set here is what GetObjectData later
  /// serializes.
  /// </summary>
  public ErrorStatus ErrorStatus
  {
    get { return m_es; }
    set { m_es = value; }
  }
}


/// <summary>
/// Value-type snapshot of a native mass-property record: every value is copied at construction, so
/// it does not depend on the native record afterwards. A default value of this struct has zero
/// scalars and null arrays, because only the internal constructor fills them.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrMassProps")]
public struct MassProperties
{
  double mVolume;
  double mMass;
  Teigha.Geometry.Point3d mCentroid;
  /// <summary>
  /// Each of these arrays holds x, y, z in that order and has length 3 when built from a native
  /// record.
  /// </summary>
  double[] mRadiiGyration;
  double[] mMomInertia;
  double[] mProdInertia;
  double[] mPrinMoments;
  /// <summary>
  /// One vector per principal axis: indexes 0, 1 and 2 take the native x, y and z axis fields.
  /// </summary>
  Teigha.Geometry.Vector3d[] mPrinAxes;

  /// <summary>
  /// Reads through a raw pointer, so p must point to a live, fully written record during the call;
  /// nothing refers to p once the constructor returns.
  /// </summary>
  internal unsafe MassProperties(OdBrMassProps* p)
  {
    mVolume			= p->volume;
    mMass			= p->mass;
    mCentroid		= new Teigha.Geometry.Point3d(p->centroid_x, p->centroid_y, p->centroid_z);
    mRadiiGyration	= new double[] { p->radiiGyration_x, p->radiiGyration_y, p->radiiGyration_z };
    mMomInertia		= new double[] { p->momInertia_x, p->momInertia_y, p->momInertia_z };
    mProdInertia	= new double[] { p->prodInertia_x, p->prodInertia_y, p->prodInertia_z };
    mPrinMoments	= new double[] { p->prinMoments_x, p->prinMoments_y, p->prinMoments_z };
    mPrinAxes		= new Teigha.Geometry.Vector3d[3];
    mPrinAxes[0]	= new Teigha.Geometry.Vector3d(p->prinAxes_x_x, p->prinAxes_x_y, p->prinAxes_x_z);
    mPrinAxes[1]	= new Teigha.Geometry.Vector3d(p->prinAxes_y_x, p->prinAxes_y_y, p->prinAxes_y_z);
    mPrinAxes[2]	= new Teigha.Geometry.Vector3d(p->prinAxes_z_x, p->prinAxes_z_y, p->prinAxes_z_z);
  }

  public Teigha.Geometry.Point3d Centroid
  {
    get { return mCentroid; }
  }

  public double Mass
  {
    get { return mMass; }
  }

  /// <summary>
  /// Each vector property builds a new Vector3d from its three stored components on every read; the
  /// arrays themselves are never handed out, so a caller cannot change this value through them.
  /// </summary>
  public Teigha.Geometry.Vector3d MomentsOfIntertia
  {
    get { Teigha.Geometry.Vector3d v = new Teigha.Geometry.Vector3d(mMomInertia); return v; }
  }

  public Teigha.Geometry.Vector3d PrincipalMoments
  {
    get { Teigha.Geometry.Vector3d v = new Teigha.Geometry.Vector3d(mPrinMoments); return v; }
  }

  public Teigha.Geometry.Vector3d ProductsOfIntertia
  {
    get { Teigha.Geometry.Vector3d v = new Teigha.Geometry.Vector3d(mProdInertia); return v; }
  }

  public Teigha.Geometry.Vector3d RadiiOfGyration
  {
    get { Teigha.Geometry.Vector3d v = new Teigha.Geometry.Vector3d(mRadiiGyration); return v; }
  }

  public double Volume
  {
    get { return mVolume; }
  }

}


[Teigha.Runtime.WrapperAttribute("OdBrEntity")]
public abstract partial class BrepEntity : Teigha.Runtime.DisposableWrapper
{
  /// <summary>
  /// Reinterprets the wrapped native address as an entity pointer; KeepAlive keeps this wrapper
  /// reachable until the address has been read, so it cannot be finalized partway through the call.
  /// The pointer stays usable only while the native object behind it lives.
  /// </summary>
  unsafe internal OdBrEntity* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrEntity* ret = (OdBrEntity*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  /// <summary>
  /// Internal: wrappers are made from native pointers inside this library, and the pointer and
  /// ownership flag pass unchanged to the base wrapper.
  /// </summary>
  internal BrepEntity(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  /// <summary>
  /// obj as BrepEntity gives null for a null argument or any other type, which returns false with
  /// no native call. Otherwise the native equality operator compares the two entities, so two
  /// separate wrappers can compare equal. Both GetImpObj calls bind to this class's version,
  /// whatever the runtime type of either operand.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
  public override unsafe bool Equals(object obj)
  {
    BrepEntity operand = obj as BrepEntity;
    if (operand == null)
    {
      System.GC.KeepAlive(this);
      return false;
    }
    bool ret = OdBrEntity_op_Eq((OdBrEntity*)this.GetImpObj(), (OdBrEntity*)operand.GetImpObj());
    System.GC.KeepAlive(this);
    return ret;
  }

}



[Teigha.Runtime.WrapperAttribute("OdBrBrep")]
public sealed class Brep : BrepEntity
{
  /// <summary>
  /// Hides BrepEntity.GetImpObj instead of overriding it: a call binds by the static type of the
  /// reference, but both versions read the same UnmanagedObject, so only the pointer type differs.
  /// Every wrapper class below repeats this pattern.
  /// </summary>
  unsafe internal OdBrBrep* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrBrep* ret = (OdBrBrep*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Brep(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  /// <summary>
  /// Each StartingFrom method passes the given element on to the enumerator, while the matching
  /// property passes null; because GetEnumerator builds a new enumerator each time, every foreach
  /// over the result begins its own traversal.
  /// </summary>
  public BrepComplexCollection GetComplexsStartingFrom(Complex startFrom) {
    return new BrepComplexCollection(this, startFrom);
  }

  public BrepEdgeCollection GetEdgesStartingFrom(Edge startFrom) {
    return new BrepEdgeCollection(this, startFrom);
  }

  public BrepFaceCollection GetFacesStartingFrom(Face startFrom) {
    return new BrepFaceCollection(this, startFrom);
  }

  public BrepShellCollection GetShellsStartingFrom(Shell startFrom) {
    return new BrepShellCollection(this, startFrom);
  }

  public BrepVertexCollection GetVerticesStartingFrom(Vertex startFrom) {
    return new BrepVertexCollection(this, startFrom);
  }

  /// <summary>
  /// Each read allocates a new collection, so two reads never return the same object, though both
  /// enumerate the same Brep.
  /// </summary>
  public BrepComplexCollection Complexes
  {
    get { return new BrepComplexCollection(this, null); }
  }

  public BrepEdgeCollection Edges
  {
    get { return new BrepEdgeCollection(this, null); }
  }

  public BrepFaceCollection Faces
  {
    get { return new BrepFaceCollection(this, null); }
  }

  public BrepShellCollection Shells
  {
    get { return new BrepShellCollection(this, null); }
  }

  public BrepVertexCollection Vertices
  {
    get { return new BrepVertexCollection(this, null); }
  }

  /// <summary>
  /// Single backing field shared by Solid and Surf: each getter casts it, so reading the view that
  /// does not match the stored entity throws InvalidCastException, and a null field gives null from
  /// both.
  /// </summary>
  Teigha.DatabaseServices.Entity m_Entity;

  public Teigha.DatabaseServices.Solid3d Solid
  {
    get { return (Teigha.DatabaseServices.Solid3d)m_Entity; }
    private set { m_Entity = value; }
  }

  public Teigha.DatabaseServices.Surface Surf
  {
    get { return (Teigha.DatabaseServices.Surface)m_Entity; }
    private set { m_Entity = value; }
  }

}


/// <summary>
/// Sits between Brep and Shell and hands out this complex's shells, with null meaning no starting
/// shell.
/// </summary>
[Teigha.Runtime.WrapperAttribute("OdBrComplex")]
public sealed class Complex : BrepEntity
{
  unsafe internal OdBrComplex* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrComplex* ret = (OdBrComplex*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Complex(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  /// <summary>
  /// Same per-call collection pattern as Brep: a new ComplexShellCollection bound to this complex.
  /// </summary>
  public ComplexShellCollection GetShellsStartingFrom(Shell startFrom) {
    return new ComplexShellCollection(this, startFrom);
  }

  public ComplexShellCollection Shells
  {
    get { return new ComplexShellCollection(this, null); }
  }

}


/// <summary>
/// Hands out the loops that use this edge; the property form gives no starting loop.
/// </summary>
[Teigha.Runtime.WrapperAttribute("OdBrEdge")]
public sealed class Edge : BrepEntity
{
  unsafe internal OdBrEdge* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrEdge* ret = (OdBrEdge*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Edge(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  public EdgeLoopCollection GetLoopsStartingFrom(BoundaryLoop startFrom) {
    return new EdgeLoopCollection(this, startFrom);
  }

  public EdgeLoopCollection Loops
  {
    get { return new EdgeLoopCollection(this, null); }
  }

}


/// <summary>
/// Hands out this face's loops, again as a new collection per call.
/// </summary>
[Teigha.Runtime.WrapperAttribute("OdBrFace")]
public sealed class Face : BrepEntity
{
  unsafe internal OdBrFace* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrFace* ret = (OdBrFace*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Face(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  public FaceLoopCollection GetLoopsStartingFrom(BoundaryLoop startFrom) {
    return new FaceLoopCollection(this, startFrom);
  }

  public FaceLoopCollection Loops
  {
    get { return new FaceLoopCollection(this, null); }
  }

}



/// <summary>
/// Hands out the faces of this shell, either from the start or from a given face.
/// </summary>
[Teigha.Runtime.WrapperAttribute("OdBrShell")]
public sealed class Shell : BrepEntity
{
  unsafe internal OdBrShell* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrShell* ret = (OdBrShell*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Shell(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }

  public ShellFaceCollection GetFacesStartingFrom(Face startFrom) {
    return new ShellFaceCollection(this, startFrom);
  }

  public ShellFaceCollection Faces
  {
    get { return new ShellFaceCollection(this, null); }
  }

}


/// <summary>
/// Offers two kinds of collection, edges and loops, each with its own starting element.
/// </summary>
[Teigha.Runtime.WrapperAttribute("OdBrVertex")]
public sealed class Vertex : BrepEntity
{
  unsafe internal OdBrVertex* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrVertex* ret = (OdBrVertex*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Vertex(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  public VertexLoopCollection GetLoopsStartingFrom(BoundaryLoop startFrom) {
    return new VertexLoopCollection(this, startFrom);
  }

  public VertexEdgeCollection GetEdgesStartingFrom(Edge startFrom) {
    return new VertexEdgeCollection(this, startFrom);
  }

  public VertexEdgeCollection Edges
  {
    get { return new VertexEdgeCollection(this, null); }
  }

  public VertexLoopCollection Loops
  {
    get { return new VertexLoopCollection(this, null); }
  }

  
}



/// <summary>
/// Enumerable view that stores only the owning Brep and an optional start, so building one does no
/// native work; all traversal happens in the enumerator made by GetEnumerator.
/// </summary>
public sealed class BrepComplexCollection : System.Collections.Generic.IEnumerable<Complex>
{
  Brep m_brep;
  Complex m_complex;

  /// <summary>
  /// The public GetEnumerator returns the concrete enumerator type, which foreach binds to
  /// directly; the two explicit interface versions route to it for code that sees only IEnumerable.
  /// </summary>
  public BrepComplexEnumerator GetEnumerator() {
  return new BrepComplexEnumerator(m_brep, m_complex);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
  return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Complex> System.Collections.Generic.IEnumerable<Complex>.GetEnumerator() {
  return GetEnumerator();
  }

  internal BrepComplexCollection(Brep brep, Complex complex) { m_brep = brep; m_complex = complex; }
}


/// <summary>
/// Same shape as BrepComplexCollection, for the edges of a Brep.
/// </summary>
public sealed class BrepEdgeCollection : System.Collections.Generic.IEnumerable<Edge>
{
  Brep m_brep;
  Edge m_edge;

  public BrepEdgeEnumerator GetEnumerator() {
  return new BrepEdgeEnumerator(m_brep, m_edge);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
  return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Edge> System.Collections.Generic.IEnumerable<Edge>.GetEnumerator() {
  return GetEnumerator();
  }

  internal BrepEdgeCollection(Brep brep, Edge edge) { m_brep = brep; m_edge = edge; }
}


/// <summary>
/// Same shape, for faces; the Face field is null when traversal has no given start.
/// </summary>
public sealed class BrepFaceCollection : System.Collections.Generic.IEnumerable<Face>
{
  Brep m_brep;
  Face m_face;

  public BrepFaceEnumerator GetEnumerator() {
    return new BrepFaceEnumerator(m_brep, m_face);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Face> System.Collections.Generic.IEnumerable<Face>.GetEnumerator() {
    return GetEnumerator();
  }

  internal BrepFaceCollection(Brep brep, Face face) { m_brep = brep; m_face = face; }
}


/// <summary>
/// Same shape, for shells.
/// </summary>
public sealed class BrepShellCollection : System.Collections.Generic.IEnumerable<Shell>
{
  Brep m_brep;
  Shell m_shell;

  public BrepShellEnumerator GetEnumerator() {
  return new BrepShellEnumerator(m_brep, m_shell);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
  return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Shell> System.Collections.Generic.IEnumerable<Shell>.GetEnumerator() {
  return GetEnumerator();
  }

  internal BrepShellCollection(Brep brep, Shell shell) { m_brep = brep; m_shell = shell; }
}


/// <summary>
/// Same shape, for vertices.
/// </summary>
public sealed class BrepVertexCollection : System.Collections.Generic.IEnumerable<Vertex>
{
  Brep m_brep;
  Vertex m_vertex;

  public BrepVertexEnumerator GetEnumerator() {
  return new BrepVertexEnumerator(m_brep, m_vertex);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
  return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Vertex> System.Collections.Generic.IEnumerable<Vertex>.GetEnumerator() {
  return GetEnumerator();
  }

  internal BrepVertexCollection(Brep brep, Vertex vertex) { m_brep = brep; m_vertex = vertex; }
}

[Teigha.Runtime.WrapperAttribute("OdBrHit")]
public sealed partial class Hit : Teigha.Runtime.DisposableWrapper
{


  /// <summary>
  /// Hit derives from DisposableWrapper directly, not from BrepEntity, so it has its own typed
  /// accessor and its own Equals.
  /// </summary>
  unsafe internal OdBrHit* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrHit* ret = (OdBrHit*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Hit(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }

  /// <summary>
  /// Same rule as BrepEntity.Equals: a null or non-Hit argument gives false, otherwise the native
  /// equality operator decides; sealed, so no further type can change it.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
  public override sealed unsafe bool Equals(object obj)
  {
    Hit operand = obj as Hit;
    if (operand == null)
    {
      System.GC.KeepAlive(this);
      return false;
    }
      bool ret = OdBrHit_op_Eq((OdBrHit*)this.GetImpObj(), (OdBrHit*)operand.GetImpObj());
      System.GC.KeepAlive(this);
      return ret;
   }
	
  /// <summary>
  /// Forwards to the base hash; sealed together with Equals.
  /// </summary>
  public override sealed int GetHashCode()
  {
    return base.GetHashCode();
  }

}


/// <summary>
/// Gives the edges and vertices of one loop, each from the start or from a given element.
/// </summary>
[Teigha.Runtime.WrapperAttribute("OdBrLoop")]
public sealed class BoundaryLoop : BrepEntity
{
  unsafe internal OdBrLoop* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrLoop* ret = (OdBrLoop*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal BoundaryLoop(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
  /// <summary>
  /// Both StartingFrom methods and both properties build new collections bound to this loop.
  /// </summary>
  public LoopEdgeCollection GetEdgesStartingFrom(Edge startFrom) {
    return new LoopEdgeCollection(this, startFrom);
  }

  public LoopVertexCollection GetVerticesStartingFrom(Vertex startFrom) {
    return new LoopVertexCollection(this, startFrom);
  }

  public LoopEdgeCollection Edges
  {
    get { return new LoopEdgeCollection(this, null); }
  }

  public LoopVertexCollection Vertices
  {
    get { return new LoopVertexCollection(this, null); }
  } 

}



/// <summary>
/// The constructor takes the vertex first and the loop second, which is also the order the
/// enumerator receives; the fields are declared in the other order, which has no effect.
/// </summary>
public sealed class VertexLoopCollection : System.Collections.Generic.IEnumerable<BoundaryLoop>
{
  BoundaryLoop m_loop;
  Vertex m_vertex;

  /// <summary>
  /// Passes the vertex before the loop to the enumerator, unlike the declaration order above.
  /// </summary>
  public VertexLoopEnumerator GetEnumerator() {
  return new VertexLoopEnumerator(m_vertex, m_loop);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
  return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<BoundaryLoop> System.Collections.Generic.IEnumerable<BoundaryLoop>.GetEnumerator() {
  return GetEnumerator();
  }

  internal VertexLoopCollection(Vertex vertex, BoundaryLoop loop) { m_vertex = vertex; m_loop = loop; }
}


/// <summary>
/// Vertex first, optional starting edge second, both passed on in that order.
/// </summary>
public sealed class VertexEdgeCollection : System.Collections.Generic.IEnumerable<Edge>
{
  Edge m_edge;
  Vertex m_vertex;

  public VertexEdgeEnumerator GetEnumerator() {
  return new VertexEdgeEnumerator(m_vertex, m_edge);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
  return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Edge> System.Collections.Generic.IEnumerable<Edge>.GetEnumerator() {
  return GetEnumerator();
  }

  internal VertexEdgeCollection(Vertex vertex, Edge edge) { m_vertex = vertex; m_edge = edge; }
}


/// <summary>
/// Holds a complex and an optional starting shell for ComplexShellEnumerator.
/// </summary>
public sealed class ComplexShellCollection : System.Collections.Generic.IEnumerable<Shell>
{
Complex m_complex;
Shell m_shell;

public ComplexShellEnumerator GetEnumerator() {
return new ComplexShellEnumerator(m_complex, m_shell); }

System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator(); }

System.Collections.Generic.IEnumerator<Shell> System.Collections.Generic.IEnumerable<Shell>.GetEnumerator() {
return GetEnumerator(); }

internal ComplexShellCollection(Complex complex, Shell shell) { m_complex = complex; m_shell = shell; }
}


/// <summary>
/// Holds an edge and an optional starting loop for EdgeLoopEnumerator.
/// </summary>
public sealed class EdgeLoopCollection : System.Collections.Generic.IEnumerable<BoundaryLoop>
{
Edge m_edge;
BoundaryLoop m_loop;

public EdgeLoopEnumerator GetEnumerator() {
return new EdgeLoopEnumerator(m_edge, m_loop); }

System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator(); }

System.Collections.Generic.IEnumerator<BoundaryLoop> System.Collections.Generic.IEnumerable<BoundaryLoop>.GetEnumerator() {
return GetEnumerator(); }

internal EdgeLoopCollection(Edge edge, BoundaryLoop loop) { m_edge = edge; m_loop = loop; }
}


/// <summary>
/// Base of the mesh wrappers: elements, nodes and meshes. Unlike BrepEntity this whole class
/// defines no Equals, so equality comes from the base wrapper.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrMeshEntity")]
public abstract class MeshEntity : Teigha.Runtime.DisposableWrapper
{
  unsafe internal OdBrMeshEntity* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrMeshEntity* ret = (OdBrMeshEntity*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal MeshEntity(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }

  /// <summary>
  /// Forwards to the base hash.
  /// </summary>
  public override int GetHashCode()
  {
    return base.GetHashCode();
  }
}


/// <summary>
/// Abstract layer between MeshEntity and Element2d that adds only its typed accessor.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrElement")]
public abstract class Element : MeshEntity
{
  unsafe internal OdBrElement* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrElement* ret = (OdBrElement*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Element(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
}


/// <summary>
/// Sealed leaf of the mesh hierarchy; reached from an Element2d through Element2dNodeCollection.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrNode")]
public sealed class Node : MeshEntity
{
  unsafe internal OdBrNode* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrNode* ret = (OdBrNode*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Node(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }

}



/// <summary>
/// Holds an element and an optional starting node; built only by Element2d.
/// </summary>
public sealed class Element2dNodeCollection : System.Collections.Generic.IEnumerable<Node>
{
  Element2d m_element;
  Node m_node;

  public Element2dNodeEnumerator GetEnumerator() {
    return new Element2dNodeEnumerator(m_element, m_node);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Node> System.Collections.Generic.IEnumerable<Node>.GetEnumerator() {
    return GetEnumerator();
  }

  internal Element2dNodeCollection(Element2d element, Node node) { m_element = element; m_node = node; }
}



/// <summary>
/// Two-dimensional element whose nodes can be enumerated, from the start or from a given node.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrElement2d")]
public sealed class Element2d : Element
{
  unsafe internal OdBrElement2d* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrElement2d* ret = (OdBrElement2d*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Element2d(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }

  public Element2dNodeCollection Nodes
  {
    get { return new Element2dNodeCollection(this, null); }
  }

  public Element2dNodeCollection GetNodesStartingFrom(Node startFrom) {
    return new Element2dNodeCollection(this, startFrom);
  }
}



/// <summary>
/// The constructor parameter named Face has the same name as its type; in the body it refers to the
/// parameter.
/// </summary>
public sealed class FaceLoopCollection : System.Collections.Generic.IEnumerable<BoundaryLoop>
{
  Face m_face;
  BoundaryLoop m_loop;

  public FaceLoopEnumerator GetEnumerator() {
    return new FaceLoopEnumerator(m_face, m_loop);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<BoundaryLoop> System.Collections.Generic.IEnumerable<BoundaryLoop>.GetEnumerator() {
    return GetEnumerator();
  }

  internal FaceLoopCollection(Face Face, BoundaryLoop loop) { m_face = Face; m_loop = loop; }
}


/// <summary>
/// Passes loop first and edge second to the enumerator, matching the constructor's order rather
/// than the field order.
/// </summary>
public sealed class LoopEdgeCollection : System.Collections.Generic.IEnumerable<Edge>
{
  Edge m_edge;
  BoundaryLoop m_loop;

  public LoopEdgeEnumerator GetEnumerator() {
    return new LoopEdgeEnumerator(m_loop, m_edge);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Edge> System.Collections.Generic.IEnumerable<Edge>.GetEnumerator() {
    return GetEnumerator();
  }

  internal LoopEdgeCollection(BoundaryLoop loop, Edge edge) { m_edge = edge; m_loop = loop; }
}


/// <summary>
/// Same order as LoopEdgeCollection: the loop goes before the optional starting vertex.
/// </summary>
public sealed class LoopVertexCollection : System.Collections.Generic.IEnumerable<Vertex>
{
  Vertex m_vertex;
  BoundaryLoop m_loop;

  public LoopVertexEnumerator GetEnumerator() {
    return new LoopVertexEnumerator(m_loop, m_vertex);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Vertex> System.Collections.Generic.IEnumerable<Vertex>.GetEnumerator() {
    return GetEnumerator();
  }

  internal LoopVertexCollection(BoundaryLoop loop, Vertex vertex) { m_vertex = vertex; m_loop = loop; }
}


/// <summary>
/// Abstract mesh base; adds only its typed accessor over MeshEntity.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrMesh")]
public abstract class Mesh : MeshEntity
{
  unsafe internal OdBrMesh* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrMesh* ret = (OdBrMesh*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Mesh(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
}



/// <summary>
/// Holds a Mesh2d and an optional starting element for Mesh2dElement2dEnumerator.
/// </summary>
public sealed class Mesh2dElement2dCollection : System.Collections.Generic.IEnumerable<Element2d>
{
  Mesh2d m_mesh;
  Element2d m_element;

  public Mesh2dElement2dEnumerator GetEnumerator() {
    return new Mesh2dElement2dEnumerator(m_mesh, m_element);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  System.Collections.Generic.IEnumerator<Element2d> System.Collections.Generic.IEnumerable<Element2d>.GetEnumerator() {
    return GetEnumerator();
  }

  internal Mesh2dElement2dCollection(Mesh2d mesh, Element2d element) { m_mesh = mesh; m_element = element; }
}


[Teigha.Runtime.WrapperAttribute("AcBrMeshControl")]
public abstract partial class MeshControl : Teigha.Runtime.DisposableWrapper
{
  /// <summary>
  /// MeshControl derives from DisposableWrapper directly, not from MeshEntity, and compares
  /// natively like BrepEntity.
  /// </summary>
  unsafe internal OdBrMeshControl* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrMeshControl* ret = (OdBrMeshControl*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal MeshControl(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }

  /// <summary>
  /// A null or non-MeshControl argument gives false without a native call; otherwise the native
  /// equality operator decides.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
  public override unsafe bool Equals(object obj)
  {
    MeshControl operand = obj as MeshControl;
    if (operand == null)
    {
      System.GC.KeepAlive(this);
      return false;
    }
    bool ret = OdBrMeshControl_op_Eq((OdBrMeshControl*)this.GetImpObj(), (OdBrMeshControl*)operand.GetImpObj());
    System.GC.KeepAlive(this);
    return ret;
  }

  /// <summary>
  /// Forwards to the base hash.
  /// </summary>
  public override int GetHashCode()
  {
    return base.GetHashCode();
  }
}


/// <summary>
/// Concrete control type; adds only its typed accessor over MeshControl.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrMesh2dControl")]
public sealed class Mesh2dControl : MeshControl
{
  unsafe internal OdBrMesh2dControl* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrMesh2dControl* ret = (OdBrMesh2dControl*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Mesh2dControl(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
}



/// <summary>
/// Wraps a native filter and also holds a managed BrepEntity reference next to the native pointer.
/// </summary>
[Teigha.Runtime.WrapperAttribute("AcBrMesh2dFilter")]
public sealed class Mesh2dFilter : Teigha.Runtime.DisposableWrapper
{
 BrepEntity m_BrepEntity;

  unsafe internal OdBrMesh2dFilter* GetImpObj()
  {
    System.IntPtr p = UnmanagedObject;
    OdBrMesh2dFilter* ret = (OdBrMesh2dFilter*)p.ToPointer();
    System.GC.KeepAlive(this);
    return ret;
  }

  internal Mesh2dFilter(System.IntPtr unmanagedPointer, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoDelete) : base(unmanagedPointer, autoDelete) {

  }
}
}
