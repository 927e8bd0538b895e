/*
 * Bridges native drawing calls to a managed geometry object, and supplies the element helpers that
 * native reference-counted arrays rely on. Each Draw method reads the native points, vectors and
 * matrices into managed values. It then gets the managed Geometry through the GCHandle stored four
 * bytes into its first argument and forwards the call. DrawShell and DrawMesh first work out how
 * many edges and faces the attribute arrays hold, then copy those arrays with ToEdgeData,
 * ToFaceData and ToVertexData. The array helpers find a buffer 16 bytes before an array's data
 * pointer, with its reference counter at the buffer start.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

internal partial class Module1
{
	/// <summary>
	/// Both imported functions take a pointer to a native reference counter; GetObjectRefCount, the
	/// Is*Shared checks and the AddRef helpers all go through them.
	/// </summary>
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int GetRefCount(OdRefCounter* p0);

	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int IncrementRefCount(OdRefCounter* p0);

	/// <summary>
	/// Byte-wise copy used by the Construct helpers for elements of a fixed size (4 or 24 bytes).
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// The two native points are read into managed Point3d values and passed to Xline
	/// first-then-second.
	/// </summary>
	internal static unsafe void DrawXline(bko* a, OdGePoint3d* firstPoint, OdGePoint3d* secondPoint)
	{
		Point3d trans = new Point3d(secondPoint);
		Point3d trans2 = new Point3d(firstPoint);
		GetGeometry((bky*)((byte*)a + 4)).Xline(trans2, trans);
	}

	/// <summary>
	/// Builds the managed string from exactly length UTF-16 units at msg, so msg need not be
	/// zero-terminated. The native text style pointer is wrapped through TextStyle.Create rather
	/// than copied field by field.
	/// </summary>
	internal static unsafe void DrawText(bko* a, OdGePoint3d* position, OdGeVector3d* normal, OdGeVector3d* direction, ushort* msg, int length, [MarshalAs(UnmanagedType.U1)] bool raw, OdGiTextStyle* pTextStyle)
	{
		IntPtr intPtr = new IntPtr(pTextStyle);
		Vector3d trans = new Vector3d(direction);
		Vector3d trans2 = new Vector3d(normal);
		Point3d trans3 = new Point3d(position);
		GetGeometry((bky*)((byte*)a + 4)).Text(trans3, trans2, trans, new string((char*)msg, 0, length), raw, TextStyle.Create(intPtr, false));
	}

	/// <summary>
	/// This overload takes the text as an OdString, turns it into a character pointer with kcr and
	/// builds the string up to the first zero character.
	/// </summary>
	internal static unsafe void DrawText(bko* a, OdGePoint3d* position, OdGeVector3d* normal, OdGeVector3d* direction, double height, double width, double oblique, OdString* msg)
	{
		Vector3d trans = new Vector3d(direction);
		Vector3d trans2 = new Vector3d(normal);
		Point3d trans3 = new Point3d(position);
		char* b = (char*)kcr(msg);
		GetGeometry((bky*)((byte*)a + 4)).Text(trans3, trans2, trans, height, width, oblique, new string(b));
	}

	/// <summary>
	/// Derives the sizes of the edge and face attribute arrays from the face list before copying
	/// them, since the native side passes only raw pointers.
	/// </summary>
	internal static unsafe void DrawShell(bko* a, int numVertices, OdGePoint3d* vertexList, int faceListSize, int* faceList, OdGiEdgeData* pEdgeData, OdGiFaceData* pFaceData, OdGiVertexData* pVertexData)
	{
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		int num4;
		// The face list is a run of entries, each a vertex count followed by that many vertex
		// indices. A negative count is taken by its absolute value and still counts as one face.
		// Example: {3,0,1,2, 4,0,2,3,4} with size 9 gives num3 0→4→9, faces num2 = 2 and edges num
		// = 3+4 = 7.
		if (0 < faceListSize)
		{
			do
			{
				num4 = Math.Abs(faceList[num3]);
				num2++;
				num += num4;
				num3 = num4 + num3 + 1;
			}
			while (num3 < faceListSize);
		}
		EdgeData edges = ToEdgeData(pEdgeData, num);
		FaceData faces = ToFaceData(pFaceData, num2);
		VertexData vertices = ToVertexData(pVertexData, numVertices);
		// The native vertex and face arrays are wrapped in managed collections of numVertices and
		// faceListSize elements.
		GetGeometry((bky*)((byte*)a + 4)).Shell(new Point3dCollection(numVertices, vertexList), new IntegerCollection(faceList, faceListSize), edges, faces, vertices, false);
	}

	internal static unsafe void DrawMesh(bko* a, int numRows, int numColumns, OdGePoint3d* vertexList, OdGiEdgeData* pEdgeData, OdGiFaceData* pFaceData, OdGiVertexData* pVertexData)
	{
		// A grid of numRows by numColumns vertices has (rows-1)*cols vertical edges, (cols-1)*rows
		// horizontal edges and (rows-1)*(cols-1) faces. Example: 3 by 4 gives 2*4 + 3*3 = 17
		// edges, 2*3 = 6 faces and 12 vertices.
		EdgeData edges = ToEdgeData(pEdgeData, (numRows - 1) * numColumns + (numColumns - 1) * numRows);
		FaceData faces = ToFaceData(pFaceData, (numRows - 1) * (numColumns - 1));
		int num = numRows * numColumns;
		VertexData vertices = ToVertexData(pVertexData, num);
		GetGeometry((bky*)((byte*)a + 4)).Mesh(numRows, numColumns, new Point3dCollection(num, vertexList), edges, faces, vertices, false);
	}

	internal static unsafe void DrawPolygon(bko* a, int numVertices, OdGePoint3d* vertexList)
	{
		GetGeometry((bky*)((byte*)a + 4)).Polygon(new Point3dCollection(numVertices, vertexList));
	}

	internal static unsafe void DrawPolyline(bko* a, int numVertices, OdGePoint3d* vertexList, OdGeVector3d* pNormal, int baseSubEntMarker)
	{
		// The integer marker is widened into an IntPtr because the managed Polyline takes the
		// marker in that form.
		IntPtr pSubEntMarker = new IntPtr(baseSubEntMarker);
		Vector3d arg;
		// A null normal pointer becomes the all-zero Vector3d, so the managed side always receives
		// a value.
		if (pNormal != null)
		{
			Vector3d trans = new Vector3d(pNormal);
			arg = trans;
		}
		else
		{
			Vector3d empty = default(Vector3d);
			arg = empty;
		}
		Vector3d normal = arg;
		GetGeometry((bky*)((byte*)a + 4)).Polyline(new Point3dCollection(numVertices, vertexList), normal, pSubEntMarker);
	}

	internal static unsafe void DrawCircularArc(bko* a, OdGePoint3d* firstPoint, OdGePoint3d* secondPoint, OdGePoint3d* thirdPoint, OdGiArcType arcType)
	{
		Point3d trans = new Point3d(thirdPoint);
		Point3d trans2 = new Point3d(secondPoint);
		Point3d trans3 = new Point3d(firstPoint);
		// The native arc type is cast by its numeric value to the managed ArcType enum.
		GetGeometry((bky*)((byte*)a + 4)).CircularArc(trans3, trans2, trans, (Teigha.GraphicsInterface.ArcType)arcType);
	}

	internal static unsafe void DrawCircularArc(bko* a, OdGePoint3d* center, double radius, OdGeVector3d* normal, OdGeVector3d* startVector, double sweepAngle, OdGiArcType arcType)
	{
		Vector3d trans = new Vector3d(startVector);
		Vector3d trans2 = new Vector3d(normal);
		Point3d trans3 = new Point3d(center);
		GetGeometry((bky*)((byte*)a + 4)).CircularArc(trans3, radius, trans2, trans, sweepAngle, (Teigha.GraphicsInterface.ArcType)arcType);
	}

	internal static unsafe void DrawCircle(bko* a, OdGePoint3d* firstPoint, OdGePoint3d* secondPoint, OdGePoint3d* thirdPoint)
	{
		Point3d trans = new Point3d(thirdPoint);
		Point3d trans2 = new Point3d(secondPoint);
		Point3d trans3 = new Point3d(firstPoint);
		GetGeometry((bky*)((byte*)a + 4)).Circle(trans3, trans2, trans);
	}

	internal static unsafe void DrawCircle(bko* a, OdGePoint3d* center, double radius, OdGeVector3d* normal)
	{
		Vector3d trans = new Vector3d(normal);
		Point3d trans2 = new Point3d(center);
		GetGeometry((bky*)((byte*)a + 4)).Circle(trans2, radius, trans);
	}

	/// <summary>
	/// Must balance an earlier PushModelTransform on the same geometry, since the pair works as a
	/// stack on the managed side.
	/// </summary>
	internal static unsafe void PopModelTransform(bko* a)
	{
		GetGeometry((bky*)((byte*)a + 4)).PopModelTransform();
	}

	internal static unsafe void PushModelTransform(bko* a, OdGeMatrix3d* xfm)
	{
		Matrix3d trans = new Matrix3d(xfm);
		GetGeometry((bky*)((byte*)a + 4)).PushModelTransform(trans);
	}

	/// <summary>
	/// This overload pushes a transform given only by a normal vector, leaving the managed geometry
	/// to build the matrix.
	/// </summary>
	internal static unsafe void PushModelTransform(bko* a, OdGeVector3d* normal)
	{
		Vector3d trans = new Vector3d(normal);
		GetGeometry((bky*)((byte*)a + 4)).PushModelTransform(trans);
	}

	/// <summary>
	/// Writes the managed transform into the caller's matrix b and returns b, so the caller owns
	/// the storage.
	/// </summary>
	internal static unsafe OdGeMatrix3d* GetWorldToModelTransform(bko* a, OdGeMatrix3d* b)
	{
		Matrix3d worldToModelTransform = GetGeometry((bky*)((byte*)a + 4)).WorldToModelTransform;
		Matrix3d.ToNative(b, worldToModelTransform);
		return b;
	}

	internal static unsafe OdGeMatrix3d* GetModelToWorldTransform(bko* a, OdGeMatrix3d* b)
	{
		Matrix3d modelToWorldTransform = GetGeometry((bky*)((byte*)a + 4)).ModelToWorldTransform;
		Matrix3d.ToNative(b, modelToWorldTransform);
		return b;
	}

	/// <summary>
	/// The reference counter sits 8 bytes into the object pointed to by a.
	/// </summary>
	internal static unsafe int GetObjectRefCount(bkp* a)
	{
		return GetRefCount((OdRefCounter*)((byte*)a + 8));
	}

	internal static unsafe void AddObjectRef(bkp* a)
	{
		IncrementRefCount((OdRefCounter*)((byte*)a + 8));
	}

	/// <summary>
	/// Both accessors read the stored native pointer held at the start of a; they differ only in
	/// name.
	/// </summary>
	internal static unsafe OdGiPolylineImplForDbPolyline* GetPolylineImpl(bkq* a)
	{
		return *(OdGiPolylineImplForDbPolyline**)a;
	}

	internal static unsafe OdGiPolylineImplForDbPolyline* AccessPolylineImpl(bkq* a)
	{
		return *(OdGiPolylineImplForDbPolyline**)a;
	}

	/// <summary>
	/// The data pointer stored in the array points 16 bytes past the start of its buffer, so
	/// subtracting 16 recovers the buffer that olv receives.
	/// </summary>
	internal static unsafe void DestroyMapperArray(bku* a)
	{
		olv((bku.Buffer*)(*(byte**)a - 16));
	}

	/// <summary>
	/// ong and oni run before the address is computed. The element is then found at data + index *
	/// 4, so index 3 lies 12 bytes past the data start.
	/// </summary>
	internal static unsafe OdCmTransparency* TransparencyAt(bke* a, uint index)
	{
		ong(a, index);
		oni(a);
		return (OdCmTransparency*)(*(byte**)a + index * 4u);
	}

	internal static unsafe void DestroyByteArray(bkv* a)
	{
		olj((bkv.Buffer*)(*(byte**)a - 16));
	}

	internal static unsafe void DestroyIntArray(bkw* a)
	{
		olf((bkw.Buffer*)(*(byte**)a - 16));
	}

	/// <summary>
	/// Same pattern as TransparencyAt: oos and oou run first, then the 4-byte element at data +
	/// index * 4 is returned.
	/// </summary>
	internal static unsafe OdCmEntityColor* EntityColorAt(ael* a, uint index)
	{
		oos(a, index);
		oou(a);
		return (OdCmEntityColor*)(*(byte**)a + index * 4u);
	}

	internal static unsafe void DestroyUShortArray(bkx* a)
	{
		okx((bkx.Buffer*)(*(byte**)a - 16));
	}

	/// <summary>
	/// Reads a 32-bit handle value stored at a, turns it back into a GCHandle and returns its
	/// target; the same steps as GetGeometry.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Teigha.GraphicsInterface.Geometry GeometryTarget(bky* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Teigha.GraphicsInterface.Geometry)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place, so all native holders of the same
	/// handle value see the new geometry without any handle being reallocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe bky* SetGeometry(bky* a, Teigha.GraphicsInterface.Geometry value)
	{
		IntPtr value2 = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)value2;
		gCHandle.Target = value;
		return a;
	}

	/// <summary>
	/// Makes a point to the same data buffer as source and adds one reference to that buffer, so
	/// the two arrays share storage instead of copying points.
	/// </summary>
	[SpecialName]
	internal static unsafe abq* CopyPointArray(abq* a, abq* source)
	{
		byte* data = *(byte**)source;
		*(byte**)a = data;
		IncrementRefCount((OdRefCounter*)(data - 16));
		return a;
	}

	internal static unsafe OdDbPolyline* GetPolyline(afr* a)
	{
		return *(OdDbPolyline**)a;
	}

	internal static unsafe OdDbPolyline* AccessPolyline(afr* a)
	{
		return *(OdDbPolyline**)a;
	}

	/// <summary>
	/// Passes the polyline pointer held by pObject to opw for storage into a, and returns a so
	/// calls can be chained.
	/// </summary>
	internal static unsafe afr* AssignPolyline(afr* a, afr* pObject)
	{
		opw(a, *(OdDbPolyline**)pObject);
		return a;
	}

	/// <summary>
	/// Each buffer begins with its reference counter, which is why the buffer pointer itself is
	/// handed to IncrementRefCount.
	/// </summary>
	internal static unsafe void AddRefPointBuffer(abq.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	/// <summary>
	/// Element data starts 16 bytes after the buffer start, the inverse of the minus-16 step in
	/// PointArrayBuffer and the other *ArrayBuffer helpers.
	/// </summary>
	internal static unsafe OdGePoint3d* PointBufferData(abq.Buffer* a)
	{
		return (OdGePoint3d*)((byte*)a + 16);
	}

	internal static unsafe int* MarkerBufferData(abo.Buffer* a)
	{
		return (int*)((byte*)a + 16);
	}

	internal static unsafe void AddRefUShortBuffer(bkx.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe ushort* UShortBufferData(bkx.Buffer* a)
	{
		return (ushort*)((byte*)a + 16);
	}

	internal static unsafe void AddRefColorBuffer(ael.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe OdCmEntityColor* ColorBufferData(ael.Buffer* a)
	{
		return (OdCmEntityColor*)((byte*)a + 16);
	}

	internal static unsafe void AddRefIntBuffer(bkw.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe int* IntBufferData(bkw.Buffer* a)
	{
		return (int*)((byte*)a + 16);
	}

	internal static unsafe void AddRefByteBuffer(bkv.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe byte* ByteBufferData(bkv.Buffer* a)
	{
		return (byte*)a + 16;
	}

	internal static unsafe void AddRefVectorBuffer(bkk.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe OdGeVector3d* VectorBufferData(bkk.Buffer* a)
	{
		return (OdGeVector3d*)((byte*)a + 16);
	}

	internal static unsafe void AddRefTransparencyBuffer(bke.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe OdCmTransparency* TransparencyBufferData(bke.Buffer* a)
	{
		return (OdCmTransparency*)((byte*)a + 16);
	}

	internal static unsafe void AddRefMapperBuffer(bku.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe OdGiMapper* MapperBufferData(bku.Buffer* a)
	{
		return (OdGiMapper*)((byte*)a + 16);
	}

	internal static unsafe void AddRefIndexBuffer(bkl.Buffer* a)
	{
		IncrementRefCount((OdRefCounter*)a);
	}

	internal static unsafe int* IndexBufferData(bkl.Buffer* a)
	{
		return (int*)((byte*)a + 16);
	}

	/// <summary>
	/// An array counts as shared when its buffer's reference count is above 1. At exactly 1 only
	/// this array holds the buffer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIndexArrayShared(bkl* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bkl.Buffer* IndexArrayBuffer(bkl* a)
	{
		return (bkl.Buffer*)(*(byte**)a - 16);
	}

	internal static unsafe void DestroyIndices(int* objects, uint numObjects)
	{
	}

	/// <summary>
	/// Returns null when the native pointer is null. Otherwise each of the colours, normals and
	/// coordinates becomes an N-element managed array, or stays null when its native pointer is
	/// null.
	/// </summary>
	internal static unsafe VertexData ToVertexData(OdGiVertexData* pVertexData, int N)
	{
		VertexData data = null;
		if (pVertexData != null)
		{
			data = new VertexData();
			// Field offsets read here: normals at 0, orientation flag at 4, entity colours at 8,
			// coordinates at 12.
			OdCmEntityColor* entityColors = *(OdCmEntityColor**)((byte*)pVertexData + 8);
			if (entityColors != null)
			{
				data.m_entityColors = ToEntityColors(entityColors, N);
			}
			OdGeVector3d* normals = *(OdGeVector3d**)pVertexData;
			if (normals != null)
			{
				data.m_normals = ToVectors(normals, N);
			}
			OdGePoint3d* coords = *(OdGePoint3d**)((byte*)pVertexData + 12);
			if (coords != null)
			{
				data.m_AllCoords = ToPoints(coords, N);
			}
			// The orientation value is an int cast by number to OrientationType, and is read even
			// when every array pointer is null.
			data.m_orientationFlag = (OrientationType)(*(int*)((byte*)pVertexData + 4));
		}
		return data;
	}

	/// <summary>
	/// N is the face count, so every copied per-face array gets exactly N elements. A null
	/// pFaceData yields null, and a null field pointer leaves that field unset.
	/// </summary>
	internal static unsafe FaceData ToFaceData(OdGiFaceData* pFaceData, int N)
	{
		FaceData data = null;
		if (pFaceData != null)
		{
			data = new FaceData();
			ushort* colors = *(ushort**)pFaceData;
			if (colors != null)
			{
				data.m_colors = ToShorts(colors, N);
			}
			OdDbStub** layers = *(OdDbStub***)((byte*)pFaceData + 8);
			if (layers != null)
			{
				data.m_layers = ToObjectIds(layers, N);
			}
			int* selectionMarkers = *(int**)((byte*)pFaceData + 12);
			if (selectionMarkers != null)
			{
				data.m_selectionMarkers = ToIntPtrs(selectionMarkers, N);
			}
			byte* visibility = *(byte**)((byte*)pFaceData + 16);
			if (visibility != null)
			{
				data.m_visibility = ToBytes(visibility, N);
			}
			OdCmEntityColor* entityColors = *(OdCmEntityColor**)((byte*)pFaceData + 4);
			if (entityColors != null)
			{
				data.m_entityColors = ToEntityColors(entityColors, N);
			}
			OdGeVector3d* normals = *(OdGeVector3d**)((byte*)pFaceData + 20);
			if (normals != null)
			{
				data.m_normals = ToVectors(normals, N);
			}
			// Mappers are native structures spaced 144 bytes apart. Each one is converted with
			// Mapper.adrk and the pointer is advanced by that stride.
			OdGiMapper* mappers = *(OdGiMapper**)((byte*)pFaceData + 28);
			if (mappers != null)
			{
				Teigha.GraphicsInterface.Mapper[] array = new Teigha.GraphicsInterface.Mapper[N];
				int num = 0;
				// The do-while only runs when N is positive. With N of 0 the field becomes an
				// empty array, not null.
				if (0 < N)
				{
					OdGiMapper* mapper = mappers;
					do
					{
						Teigha.GraphicsInterface.Mapper item = Teigha.GraphicsInterface.Mapper.adrk(mapper);
						array[num] = item;
						num++;
						mapper = (OdGiMapper*)((byte*)mapper + 144);
					}
					while (num < N);
				}
				data.m_mappers = array;
			}
			OdDbStub** materials = *(OdDbStub***)((byte*)pFaceData + 24);
			if (materials != null)
			{
				data.m_materials = ToObjectIds(materials, N);
			}
		}
		return data;
	}

	/// <summary>
	/// Same scheme as ToFaceData with N as the edge count, plus a linetype array at offset 12.
	/// Selection markers move to offset 16 and visibility to offset 20.
	/// </summary>
	internal static unsafe EdgeData ToEdgeData(OdGiEdgeData* pEdgeData, int N)
	{
		EdgeData data = null;
		if (pEdgeData != null)
		{
			data = new EdgeData();
			ushort* colors = *(ushort**)pEdgeData;
			if (colors != null)
			{
				data.m_colors = ToShorts(colors, N);
			}
			OdDbStub** layers = *(OdDbStub***)((byte*)pEdgeData + 8);
			if (layers != null)
			{
				data.m_layers = ToObjectIds(layers, N);
			}
			OdDbStub** linetypes = *(OdDbStub***)((byte*)pEdgeData + 12);
			if (linetypes != null)
			{
				data.m_linetypes = ToObjectIds(linetypes, N);
			}
			int* selectionMarkers = *(int**)((byte*)pEdgeData + 16);
			if (selectionMarkers != null)
			{
				data.m_selectionMarkers = ToIntPtrs(selectionMarkers, N);
			}
			byte* visibility = *(byte**)((byte*)pEdgeData + 20);
			if (visibility != null)
			{
				data.m_visibility = ToBytes(visibility, N);
			}
			OdCmEntityColor* entityColors = *(OdCmEntityColor**)((byte*)pEdgeData + 4);
			if (entityColors != null)
			{
				data.m_entityColors = ToEntityColors(entityColors, N);
			}
		}
		return data;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMapperArrayShared(bku* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bku.Buffer* MapperArrayBuffer(bku* a)
	{
		return (bku.Buffer*)(*(byte**)a - 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTransparencyArrayShared(bke* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bke.Buffer* TransparencyArrayBuffer(bke* a)
	{
		return (bke.Buffer*)(*(byte**)a - 16);
	}

	internal static unsafe void DestroyTransparencies(OdCmTransparency* objects, uint numObjects)
	{
	}

	/// <summary>
	/// Copies one 4-byte transparency value into uninitialised element storage.
	/// </summary>
	internal static unsafe void ConstructTransparency(OdCmTransparency* pElement, OdCmTransparency* value)
	{
		memmove(pElement, value, 4u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVectorArrayShared(bkk* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bkk.Buffer* VectorArrayBuffer(bkk* a)
	{
		return (bkk.Buffer*)(*(byte**)a - 16);
	}

	/// <summary>
	/// Copies one 24-byte vector value into the element slot.
	/// </summary>
	internal static unsafe void ConstructVector(OdGeVector3d* pElement, OdGeVector3d* value)
	{
		OdGeVector3d* destination = pElement;
		OdGeVector3d* source = value;
		uint num = 24u;
		memmove(destination, source, num);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsByteArrayShared(bkv* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bkv.Buffer* ByteArrayBuffer(bkv* a)
	{
		return (bkv.Buffer*)(*(byte**)a - 16);
	}

	internal static unsafe void ConstructByte(byte* pElement, byte* value)
	{
		*pElement = *value;
	}

	internal static unsafe void AssignByte(byte* pElement, byte* value)
	{
		*pElement = *value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIntArrayShared(bkw* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bkw.Buffer* IntArrayBuffer(bkw* a)
	{
		return (bkw.Buffer*)(*(byte**)a - 16);
	}

	internal static unsafe void ConstructInt(int* pElement, int* value)
	{
		*pElement = *value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsColorArrayShared(ael* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe ael.Buffer* ColorArrayBuffer(ael* a)
	{
		return (ael.Buffer*)(*(byte**)a - 16);
	}

	internal static unsafe void DestroyColors(OdCmEntityColor* objects, uint numObjects)
	{
	}

	internal static unsafe void ConstructColor(OdCmEntityColor* pElement, OdCmEntityColor* value)
	{
		memmove(pElement, value, 4u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUShortArrayShared(bkx* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe bkx.Buffer* UShortArrayBuffer(bkx* a)
	{
		return (bkx.Buffer*)(*(byte**)a - 16);
	}

	internal static unsafe void ConstructUShort(ushort* pElement, ushort* value)
	{
		*pElement = *value;
	}

	/// <summary>
	/// The native side keeps the GCHandle as a 32-bit value at a. The Geometry it returns is what
	/// every Draw and transform method in this class forwards to.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Teigha.GraphicsInterface.Geometry GetGeometry(bky* a)
	{
		IntPtr intPtr = new IntPtr(*(int*)a);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Teigha.GraphicsInterface.Geometry)gCHandle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointArrayShared(abq* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	/// <summary>
	/// Returns the buffer holding this point array by stepping back 16 bytes from the data pointer.
	/// </summary>
	internal static unsafe abq.Buffer* PointArrayBuffer(abq* a)
	{
		return (abq.Buffer*)(*(byte**)a - 16);
	}

	/// <summary>
	/// Both return the stored data pointer, which is the address of the first point.
	/// </summary>
	internal static unsafe OdGePoint3d* PointArrayData(abq* a)
	{
		return *(OdGePoint3d**)a;
	}

	internal static unsafe OdGePoint3d* PointArrayBegin(abq* a)
	{
		return *(OdGePoint3d**)a;
	}

	internal static unsafe void DestroyPoints(OdGePoint3d* objects, uint numObjects)
	{
	}

	internal static unsafe OdDbPolyline* ToPolyline(afr* a)
	{
		return *(OdDbPolyline**)a;
	}

	/// <summary>
	/// Each *UseRealloc method returns a fixed answer per element type. Points, transparencies,
	/// vectors, indices, markers and colours answer true; mappers, bytes, ints and ushorts answer
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool PointsUseRealloc()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MappersUseRealloc()
	{
		return false;
	}

	internal static unsafe void DestroyMappers(OdGiMapper* objects, uint numObjects)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TransparenciesUseRealloc()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool VectorsUseRealloc()
	{
		return true;
	}

	internal static unsafe void DestroyVectors(OdGeVector3d* objects, uint numObjects)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool BytesUseRealloc()
	{
		return false;
	}

	internal static unsafe void DestroyBytes(byte* objects, uint numObjects)
	{
	}

	/// <summary>
	/// Copies one element at a time from the lowest address upward. A count of zero copies nothing,
	/// and the loop stops when the unsigned count reaches zero.
	/// </summary>
	internal static unsafe void CopyBytes(byte* pDestination, byte* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			do
			{
				numElements--;
				*pDestination = *pSource;
				pDestination++;
				pSource++;
			}
			while (numElements != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IntsUseRealloc()
	{
		return false;
	}

	internal static unsafe void DestroyInts(int* objects, uint numObjects)
	{
	}

	internal static unsafe void CopyInts(int* pDestination, int* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			do
			{
				numElements--;
				*pDestination = *pSource;
				pDestination++;
				pSource++;
			}
			while (numElements != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IndicesUseRealloc()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool UShortsUseRealloc()
	{
		return false;
	}

	internal static unsafe void DestroyUShorts(ushort* objects, uint numObjects)
	{
	}

	internal static unsafe void CopyUShorts(ushort* pDestination, ushort* pSource, uint numElements)
	{
		if (numElements != 0)
		{
			do
			{
				numElements--;
				*pDestination = *pSource;
				pDestination++;
				pSource++;
			}
			while (numElements != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsMarkerArrayShared(abo* a)
	{
		return GetRefCount((OdRefCounter*)(*(byte**)a - 16)) > 1;
	}

	internal static unsafe void DestroyMarkers(int* objects, uint numObjects)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool MarkersUseRealloc()
	{
		return true;
	}

	internal static unsafe void ConstructUInt(uint* pElement, uint* value)
	{
		memmove(pElement, value, 4u);
	}

	internal static unsafe void DestroyMapper(OdGiMapper* pObject)
	{
	}

	internal static unsafe void DestroyByte(byte* pObject)
	{
	}

	internal static unsafe void DestroyInt(int* pObject)
	{
	}

	internal static unsafe void DestroyUShort(ushort* pObject)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ColorsUseRealloc()
	{
		return true;
	}

	internal static unsafe void ConstructIndex(int* pElement, int* value)
	{
		memmove(pElement, value, 4u);
	}

	/// <summary>
	/// The new length passed on is len + d; a negative d shrinks it, for example len 10 and d -3
	/// gives 7. The logicalLength argument is not part of that sum.
	/// </summary>
	internal static unsafe void ReallocIndexArray(bkl* a, uint logicalLength, uint len, int d)
	{
		ouc(a, len + (uint)d, true);
	}

	internal static unsafe OdGiMapper* Forward(OdGiMapper* _Arg)
	{
		return _Arg;
	}

	internal static unsafe OdCmTransparency* Forward(OdCmTransparency* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ReallocTransparencyArray(bke* a, uint logicalLength, uint len, int d)
	{
		oum(a, len + (uint)d, true);
	}

	internal static unsafe OdGeVector3d* Forward(OdGeVector3d* _Arg)
	{
		return _Arg;
	}

	internal static unsafe byte* Forward(byte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe int* Forward(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe OdCmEntityColor* Forward(OdCmEntityColor* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ReallocColorArray(ael* a, uint logicalLength, uint len, int d)
	{
		ous(a, len + (uint)d, true);
	}

	internal static unsafe ushort* Forward(ushort* _Arg)
	{
		return _Arg;
	}

	internal static unsafe uint* Forward(uint* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Builds an N-element array by constructing one EntityColor from each native colour in turn,
	/// advancing by one element per step. N of 0 gives an empty array.
	/// </summary>
	internal static unsafe EntityColor[] ToEntityColors(OdCmEntityColor* ua, int N)
	{
		EntityColor[] array = new EntityColor[N];
		OdCmEntityColor* ptr = ua;
		int num = 0;
		if (0 < N)
		{
			do
			{
				EntityColor trans = new EntityColor(ptr);
				array[num] = trans;
				num++;
				ptr++;
			}
			while (num < N);
		}
		return array;
	}

	internal static unsafe Vector3d[] ToVectors(OdGeVector3d* ua, int N)
	{
		OdGeVector3d* ptr = ua;
		Vector3d[] array = new Vector3d[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				Vector3d trans = new Vector3d(ptr);
				array[num] = trans;
				num++;
				ptr++;
			}
			while (num < N);
		}
		return array;
	}

	internal static unsafe Point3d[] ToPoints(OdGePoint3d* ua, int N)
	{
		OdGePoint3d* ptr = ua;
		Point3d[] array = new Point3d[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				Point3d trans = new Point3d(ptr);
				array[num] = trans;
				num++;
				ptr++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Each ushort is cast to short, so values above 32767 wrap to negatives; 65535 becomes -1.
	/// </summary>
	internal static unsafe short[] ToShorts(ushort* ua, int N)
	{
		short[] array = new short[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				array[num] = (short)ua[num];
				num++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Each native stub pointer is wrapped in a managed ObjectId; the pointers are read from
	/// consecutive slots of ua.
	/// </summary>
	internal static unsafe ObjectId[] ToObjectIds(OdDbStub** ua, int N)
	{
		ObjectId[] array = new ObjectId[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				ObjectId objectId = new ObjectId(ua[num]);
				array[num] = objectId;
				num++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Each 32-bit marker becomes an IntPtr holding the same numeric value.
	/// </summary>
	internal static unsafe IntPtr[] ToIntPtrs(int* ua, int N)
	{
		IntPtr[] array = new IntPtr[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				IntPtr intPtr = new IntPtr(ua[num]);
				array[num] = intPtr;
				num++;
			}
			while (num < N);
		}
		return array;
	}

	internal static unsafe byte[] ToBytes(byte* ua, int N)
	{
		byte[] array = new byte[N];
		int num = 0;
		if (0 < N)
		{
			do
			{
				array[num] = ua[num];
				num++;
			}
			while (num < N);
		}
		return array;
	}

	/// <summary>
	/// Copies len bytes from source to dest one at a time; a len of 0 leaves dest untouched.
	/// </summary>
	internal static unsafe void CopyByteElements(bkv* a, byte* dest, byte* source, uint len)
	{
		uint num = len;
		if (len != 0)
		{
			do
			{
				num--;
				*dest = *source;
				dest++;
				source++;
			}
			while (num != 0);
		}
	}

	/// <summary>
	/// Same element-by-element copy as CopyByteElements, but for ints; len counts elements, not
	/// bytes.
	/// </summary>
	internal static unsafe void CopyIntElements(bkw* a, int* dest, int* source, uint len)
	{
		uint num = len;
		if (len != 0)
		{
			do
			{
				num--;
				*dest = *source;
				dest++;
				source++;
			}
			while (num != 0);
		}
	}
}
