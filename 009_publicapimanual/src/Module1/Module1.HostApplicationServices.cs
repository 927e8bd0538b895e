/*
 * Builds and tears down the native structures behind the host application services, highlight
 * overrule, entity map and hyperlink wrappers, reading and writing fields through raw 4-byte
 * pointer slots at fixed offsets. Tree-shaped maps use 28-byte or 20-byte nodes from
 * AllocateLargeNodes and AllocateEntityNodes; each map starts from a head node whose three links
 * point to itself and whose bytes 12 and 13 are set to 1. EraseEntitySubtree stops at that marked
 * head. Managed objects are reached through GCHandle slots: a Construct call must allocate the
 * handle before any Get or Set, and the Free call releases it and zeroes the slot. Color arrays
 * keep a 16-byte header just before their data, and each element takes 16 bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

internal partial class Module1
{
	internal static unsafe void DestroyEntityNodeHolder(std.cec* self)
	{
		// The node pointer sits at offset 4 of the holder, behind the allocator pointer at offset
		// 0. A zero slot means no node is held, so nothing is deleted; otherwise the 20-byte node
		// is freed.
		uint _Buy_cap = (uint)(*(int*)((nint)self + 4));
		if (_Buy_cap != 0u)
		{
			delete((void*)_Buy_cap, 20u);
		}
	}

	/// <summary>
	/// Offset 4 is cleared before the allocation, so the slot holds 0 rather than an old value
	/// while AllocateLargeNodes runs. The allocator comes from the pointer stored at offset 0 by
	/// InitHolder.
	/// </summary>
	internal static unsafe void AllocateHolderNode(std.cdr* self)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 4) = (int)AllocateLargeNodes((std.cdm*)*(int*)self, 1u);
	}

	/// <summary>
	/// Stores the allocator at offset 0 and an empty node slot at offset 4. AllocateHolderNode
	/// depends on this layout.
	/// </summary>
	internal static unsafe std.cdr* InitHolder(std.cdr* self, std.cdm* _Al_)
	{
		*(int*)self = (int)_Al_;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.cee* GetTreeAllocator(std.cei* self)
	{
		return (std.cee*)self;
	}

	internal static unsafe std.cef* GetNodeAllocator(std.cej* self)
	{
		return (std.cef*)self;
	}

	/// <summary>
	/// Same limit that AllocateEntityNodes checks: 214748364 × 20 = 4294967280 bytes, which still
	/// fits in a uint.
	/// </summary>
	internal static unsafe uint GetEntityMapMaxSize(std.ccz* self)
	{
		return 214748364u;
	}

	/// <summary>
	/// Both words are zeroed first. Offset 0 then receives a fresh head node whose links point to
	/// itself, which gives an empty tree. _Parg is not read.
	/// </summary>
	internal static unsafe std.cdc* ConstructTree(std.cdc* self, std.cds* _Parg)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)BuyLargeHeadNode((std.cdm*)self);
		return self;
	}

	/// <summary>
	/// The handle starts with a null target. It must later be freed exactly as the other handle
	/// slots are.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe cdd* ConstructEmptyHandle(cdd* self)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)pointer.ToPointer();
		return self;
	}

	internal static unsafe std.cef* GetEntityMapAllocator(std.ccz* _Source)
	{
		return (std.cef*)_Source;
	}

	internal static unsafe uint GetNodeAllocatorMaxSize(std.cef* self)
	{
		return 214748364u;
	}

	internal static unsafe void AllocateTreeHead(std.cdc* self)
	{
		*(int*)self = (int)BuyLargeHeadNode((std.cdm*)self);
	}

	internal static unsafe std.cdh* AllocateLargeNodes(std.cdm* self, uint _Count)
	{
		if (_Count > 153391689)
		{
			kmc();
		}
		uint byteCount = _Count * 28u;
		void* buffer;
		if (byteCount >= 4096u)
		{
			buffer = mys(byteCount);
		}
		else if (byteCount != 0)
		{
			buffer = @new(byteCount);
		}
		else
		{
			buffer = null;
		}
		return (std.cdh*)buffer;
	}

	internal static unsafe std.cef* GetNodeAllocatorFromPair(std.cej* _Source)
	{
		return (std.cef*)_Source;
	}

	/// <summary>
	/// Lays out a pair: the node pointer at offset 0 and the bool as a single byte at offset 4.
	/// </summary>
	internal static unsafe std.cdw* ConstructInsertResult(std.cdw* self, std.cdf** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal static unsafe void** ForwardPointer(void** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same layout as ConstructInsertResult: node pointer at offset 0, flag byte at offset 4.
	/// </summary>
	internal static unsafe std.cdw* ConstructInsertResultCopy(std.cdw* self, std.cdf** _Val1, bool* _Val2)
	{
		*(int*)self = *(int*)_Val1;
		*(byte*)((nint)self + 4) = *(byte*)_Val2;
		return self;
	}

	internal static unsafe std.ccy* ForwardCompare(std.ccy* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.cdh** ForwardLargeNode(std.cdh** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.cdh** MoveLargeNode(std.cdh** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of the entity pointer, not the entity pointer itself. GetEntityFromTuple
	/// and ConstructEntityPair dereference it once more.
	/// </summary>
	internal static unsafe std.cea* ConstructEntityTuple(std.cea* self, OdDbEntity** _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal static unsafe std.cea* ForwardEntityTuple(std.cea* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignLargeNode(std.cdh** _x, std.cdh** _y)
	{
		*(int*)_x = *(int*)_y;
	}

	internal static unsafe std.cdh** ForwardLargeNodeRef(std.cdh** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The body is empty, so calling it releases nothing.
	/// </summary>
	internal static unsafe void DestroyNodePointer(std.cdf** _Parg)
	{
	}

	internal static unsafe void** ForwardVoidPointer(void** _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyVoidPointer(std.cef* allocator, void** _Ptr)
	{
	}

	/// <summary>
	/// The old pointer is read before the overwrite. The caller gets back the node that was
	/// replaced, and must handle that node itself.
	/// </summary>
	internal static unsafe std.cdf* ExchangeNode(std.cdf** _Val, void** _New_val)
	{
		std.cdf* old = (std.cdf*)*(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return old;
	}

	/// <summary>
	/// Only zeroes the two words. No head node is allocated here, and the argument values are not
	/// read.
	/// </summary>
	internal static unsafe std.cdu* ConstructTreeValuePair(std.cdu* self, std._One_then_variadic_args_t tag, std.cds* _Val1, std._Zero_then_variadic_args_t* _Val2)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Links at offsets 0, 4 and 8 all point back to the node itself, and bytes 12 and 13 are set
	/// to 1. Byte 13 is the mark that EraseEntitySubtree stops on, so this node acts as the end of
	/// every branch of an empty tree.
	/// </summary>
	internal static unsafe std.cdh* BuyLargeHeadNode(std.cdm* _Al)
	{
		std.cdh* head = AllocateLargeNodes(_Al, 1u);
		*(int*)head = (int)head;
		*(int*)((nint)head + 4) = (int)head;
		*(int*)((nint)head + 8) = (int)head;
		*(sbyte*)((nint)head + 12) = 1;
		*(sbyte*)((nint)head + 13) = 1;
		return head;
	}

	/// <summary>
	/// Applies the same overflow guard as AllocateLargeNodes. For example, 3 nodes give 84 bytes.
	/// </summary>
	internal static uint GetLargeNodeByteCount(uint _Count)
	{
		if (_Count > 153391689)
		{
			kmc();
		}
		return _Count * 28u;
	}

	/// <summary>
	/// Same pattern as AllocateHolderNode, but it allocates one 20-byte entity node through the
	/// allocator stored at offset 0.
	/// </summary>
	internal static unsafe void AllocateEntityNode(std.cec* self)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 4) = (int)AllocateEntityNodes((std.cef*)*(int*)self, 1u);
	}

	internal static unsafe std.cec* InitEntityNodeHolder(std.cec* self, std.cef* _Al_)
	{
		*(int*)self = (int)_Al_;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.cdf* AllocateEntityNodes(std.cef* self, uint _Count)
	{
		if (_Count > 214748364)
		{
			kmc();
		}
		uint byteCount = _Count * 20u;
		void* buffer;
		if (byteCount >= 4096u)
		{
			buffer = mys(byteCount);
		}
		else if (byteCount != 0)
		{
			buffer = @new(byteCount);
		}
		else
		{
			buffer = null;
		}
		return (std.cdf*)buffer;
	}

	internal static unsafe std.cdn* ConstructEmptyPair(std.cdn* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.cdf** ForwardEntityNode(std.cdf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructVoidPointer(std.cef* allocator, void** _Ptr, void** _Val)
	{
		*(int*)_Ptr = *(int*)_Val;
	}

	internal static unsafe void AssignEntityNode(std.cdf** _x, std.cdf** _y)
	{
		*(int*)_x = *(int*)_y;
	}

	internal static unsafe std.cdf** ForwardEntityNodeRef(std.cdf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.cea* ConstructEntityTupleExact(std.cea* self, std._Exact_args_t tag, OdDbEntity** _This_arg)
	{
		*(int*)self = (int)_This_arg;
		return self;
	}

	internal static unsafe void* EntityPairToVoid(std.ccw* _It)
	{
		return _It;
	}

	/// <summary>
	/// The tuple holds a pointer to the key slot, so two dereferences copy the entity pointer to
	/// offset 0. The mapped value at offset 4 becomes an empty tree with its own head node. The
	/// piecewise tag and _Val2 are not read.
	/// </summary>
	internal static unsafe std.ccw* ConstructEntityPair(std.ccw* self, std.piecewise_construct_t tag, std.cea* _Val1, std.zl* _Val2)
	{
		OdDbEntity** key = (OdDbEntity**)*(int*)_Val1;
		*(int*)self = *(int*)key;
		std.cdb* tree = (std.cdb*)((nint)self + 4);
		*(int*)tree = 0;
		*(int*)((nint)tree + 4) = 0;
		*(int*)tree = (int)BuyEntityHeadNode((std.cef*)tree);
		return self;
	}

	internal static unsafe std.cdh** MoveLargeNodeValue(std.cdh** _Val)
	{
		return _Val;
	}

	internal static unsafe void* LargeNodeToVoid(std.cdh** _It)
	{
		return _It;
	}

	/// <summary>
	/// Any node with byte 13 set is treated as the end mark, so an empty tree returns at once. Each
	/// pass recurses into the link at offset 8, then moves along the link at offset 0 before
	/// freeing the current 20-byte node. That link has to be read first, because the node's memory
	/// is gone after delete.
	/// </summary>
	internal static unsafe void EraseEntitySubtree(std.cdg* _Scary, std.cef* _Al, std.cdf* _Rootnode)
	{
		if (*(sbyte*)((nint)_Rootnode + 13) != 0)
		{
			return;
		}
		do
		{
			EraseEntitySubtree(_Scary, _Al, (std.cdf*)*(int*)((nint)_Rootnode + 8));
			std.cdf* node = _Rootnode;
			_Rootnode = (std.cdf*)*(int*)_Rootnode;
			delete((void*)node, 20u);
		}
		while (*(sbyte*)((nint)_Rootnode + 13) == 0);
	}

	internal static unsafe void FreeEntityNode(std.cef* _Al, std.cdf* _Ptr)
	{
		delete((void*)_Ptr, 20u);
	}

	internal static unsafe std.cds* ForwardTreeArgs(std.cds* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignLargeNodeValue(std.cdh** _x, std.cdh** _y)
	{
		*(int*)_x = *(int*)_y;
	}

	internal static unsafe std.cdi* ConstructEmptyTreeValue(std.cdi* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.cdm* GetLargeNodeAllocator(std.cdm* self)
	{
		return self;
	}

	internal static unsafe void* VoidPointerToVoid(void** _It)
	{
		return _It;
	}

	internal static unsafe std.cdf** MoveEntityNode(std.cdf** _Val)
	{
		return _Val;
	}

	internal static unsafe void* EntityNodeToVoid(std.cdf** _It)
	{
		return _It;
	}

	internal static unsafe std.cel* ConstructEntityKeyRef(std.cel* self, OdDbEntity** _Arg)
	{
		*(int*)self = (int)_Arg;
		return self;
	}

	/// <summary>
	/// Builds the same result as ConstructEntityPair. The index-sequence parameters only select
	/// this overload and are not read.
	/// </summary>
	internal static unsafe std.ccw* ConstructEntityPairFromTuple(std.ccw* self, std.cea* _Val1, std.zl* _Val2, std.bpp firstIndices, std.bpo secondIndices)
	{
		OdDbEntity** key = (OdDbEntity**)*(int*)_Val1;
		*(int*)self = *(int*)key;
		std.cdb* tree = (std.cdb*)((nint)self + 4);
		*(int*)tree = 0;
		*(int*)((nint)tree + 4) = 0;
		*(int*)tree = (int)BuyEntityHeadNode((std.cef*)tree);
		return self;
	}

	internal static unsafe OdDbEntity** GetEntityFromTuple(std.cea* _Tuple)
	{
		return (OdDbEntity**)*(int*)_Tuple;
	}

	/// <summary>
	/// Swaps in the new node and returns the previous one. Ownership of the returned node passes to
	/// the caller.
	/// </summary>
	internal static unsafe std.cdf* ExchangeEntityNode(std.cdf** _Val, std.cdf** _New_val)
	{
		std.cdf* old = (std.cdf*)*(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return old;
	}

	internal static unsafe void DeallocateEntityNode(std.cef* _Al, std.cdf* _Ptr)
	{
		delete((void*)_Ptr, 20u);
	}

	/// <summary>
	/// Initialises an empty entity tree: both words are zeroed, then offset 0 gets a self-linked
	/// head node.
	/// </summary>
	internal static unsafe std.cdb* ConstructEntitySet(std.cdb* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)BuyEntityHeadNode((std.cef*)self);
		return self;
	}

	/// <summary>
	/// Same initialisation as ConstructEntitySet. _Parg is not read.
	/// </summary>
	internal static unsafe std.ccz* ConstructEntityMap(std.ccz* self, std.cee* _Parg)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)self = (int)BuyEntityHeadNode((std.cef*)self);
		return self;
	}

	internal static unsafe void AllocateEntityMapHead(std.ccz* self)
	{
		*(int*)self = (int)BuyEntityHeadNode((std.cef*)self);
	}

	internal static unsafe std.cea* MoveEntityTuple(std.cea* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Leaves both words zero without buying a head node. AllocateEntityMapHead or a constructor
	/// must still supply one before the map is traversed.
	/// </summary>
	internal static unsafe std.cei* ConstructEntityMapPair(std.cei* self, std._One_then_variadic_args_t tag, std.cee* _Val1, std._Zero_then_variadic_args_t* _Val2)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Entity-node version of BuyLargeHeadNode, with the same self-links and the two flag bytes set
	/// to 1 on a 20-byte node.
	/// </summary>
	internal static unsafe std.cdf* BuyEntityHeadNode(std.cef* _Al)
	{
		std.cdf* head = AllocateEntityNodes(_Al, 1u);
		*(int*)head = (int)head;
		*(int*)((nint)head + 4) = (int)head;
		*(int*)((nint)head + 8) = (int)head;
		*(sbyte*)((nint)head + 12) = 1;
		*(sbyte*)((nint)head + 13) = 1;
		return head;
	}

	internal static unsafe std.cej* ConstructEmptyNodePair(std.cej* self, std._Zero_then_variadic_args_t tag)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.cee* ForwardEntityMapArgs(std.cee* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignEntityNodeValue(std.cdf** _x, std.cdf** _y)
	{
		*(int*)_x = *(int*)_y;
	}

	internal static unsafe std.cdg* ConstructEmptySubtreeValue(std.cdg* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal static unsafe std.cef* GetEntityNodeAllocator(std.cef* self)
	{
		return self;
	}

	internal static unsafe std.cdf** MoveEntityNodeValue(std.cdf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, cy.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, cy.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	internal static unsafe OdDbGroundPlaneBackground* GetGroundPlaneBackground(atn* self)
	{
		return (OdDbGroundPlaneBackground*)*(int*)self;
	}

	/// <summary>
	/// The slot is zeroed before tdm receives the source object pointer, so that call starts from
	/// an empty slot. Read back the pointer with GetGroundPlaneBackground.
	/// </summary>
	internal static unsafe atn* ConstructGroundPlaneBackgroundPtr(atn* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		tdm(self, *(int*)pObject);
		return self;
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, je.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, je.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	internal static unsafe OdDbGroup* GetGroup(atj* self)
	{
		return (OdDbGroup*)*(int*)self;
	}

	/// <summary>
	/// Same zero-then-call pattern as ConstructGroundPlaneBackgroundPtr, using tds for the group
	/// pointer.
	/// </summary>
	internal static unsafe atj* ConstructGroupPtr(atj* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		tds(self, *(int*)pObject);
		return self;
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, cw.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	/// <summary>
	/// Reinterprets the 8 stored bytes as a signed long and then as a ulong. The bit pattern is
	/// kept, so a negative long comes back as a value above 2^63.
	/// </summary>
	internal static unsafe ulong HandleToUInt64(OdDbHandle* self)
	{
		return (ulong)(*(long*)self);
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, pm.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, pm.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	/// <summary>
	/// The data pointer sits 16 bytes past the buffer header, so the header address is what gets
	/// passed to tep.
	/// </summary>
	internal static unsafe void ReleaseColorArrayBuffer(ceo* self)
	{
		tep(*(int*)self - 16);
	}

	/// <summary>
	/// tew and tey are called on the array before the address is formed. The result is base + index
	/// × 16; for example, index 3 lands 48 bytes past the data start. The base is read after those
	/// calls.
	/// </summary>
	internal static unsafe OdCmColor* GetColorAt(ceo* self, uint index)
	{
		tew(self, index);
		tey(self);
		return (OdCmColor*)((int)(index * 16u) + *(int*)self);
	}

	internal static unsafe void ReleaseCurveArrayBuffer(cep* self)
	{
		tel(*(int*)self - 16);
	}

	internal static unsafe OdDbHatch* GetHatch(asx* self)
	{
		return (OdDbHatch*)*(int*)self;
	}

	/// <summary>
	/// Same zero-then-call pattern for the hatch pointer, via tfc.
	/// </summary>
	internal static unsafe asx* ConstructHatchPtr(asx* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		tfc(self, *(int*)pObject);
		return self;
	}

	internal static unsafe void AddCurveBufferRef(cep.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	/// <summary>
	/// Curve pointers start right after the 16-byte header.
	/// </summary>
	internal static unsafe OdGeCurve2d** GetCurveBufferData(cep.Buffer* self)
	{
		return (OdGeCurve2d**)((byte*)self + 16L);
	}

	internal static unsafe void AddColorBufferRef(ceo.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	internal static unsafe OdCmColor* GetColorBufferData(ceo.Buffer* self)
	{
		return (OdCmColor*)((byte*)self + 16L);
	}

	/// <summary>
	/// Reads the header 16 bytes before the data as an OdRefCounter. It returns true only when xre
	/// reports more than 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsColorBufferShared(ceo* self)
	{
		return 1 < xre((OdRefCounter*)(*(int*)self - 16)) == true;
	}

	internal static unsafe ceo.Buffer* GetColorBuffer(ceo* self)
	{
		return (ceo.Buffer*)(*(int*)self - 16);
	}

	internal static unsafe cep.Buffer* GetCurveBuffer(cep* self)
	{
		return (cep.Buffer*)(*(int*)self - 16);
	}

	/// <summary>
	/// Walks the source forward and writes each element at the same byte distance. If the
	/// destination starts 64 bytes after the source, element i goes to source + i × 16 + 64. A
	/// count of 0 returns before touching either pointer.
	/// </summary>
	internal static unsafe void CopyConstructColors(OdCmColor* pDestination, OdCmColor* pSource, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		int offset = (int)((byte*)pDestination - (byte*)pSource);
		do
		{
			numElements--;
			yyg((OdCmColor*)(offset + (byte*)pSource), pSource);
			pSource++;
		}
		while (numElements != 0);
	}

	/// <summary>
	/// The body is empty, so curve pointers need no per-element teardown here.
	/// </summary>
	internal static unsafe void DestroyCurves(OdGeCurve2d** objects, uint numObjects)
	{
	}

	internal static unsafe void ConstructColor(OdCmColor* pElement, OdCmColor* value)
	{
		yyg(pElement, value);
	}

	internal static unsafe void DestroyCurve(OdGeCurve2d** pObject)
	{
	}

	/// <summary>
	/// tfs runs first with the new length len + d. The array base is read only afterwards, so it
	/// reflects whatever buffer self holds by then. For len 4 and d 2, end is base + 64; yyg is
	/// then called on base + 80 and base + 64, last element first. When d is 0, only the tfs call
	/// happens.
	/// </summary>
	internal static unsafe void ResizeColorArray(ceo* self, uint logicalLength, uint len, int d)
	{
		tfs(self, (uint)d + len, true);
		uint remaining = (uint)d;
		OdCmColor* end = (OdCmColor*)((int)(len * 16u) + *(int*)self);
		if (d != 0)
		{
			OdCmColor* current = (OdCmColor*)((byte*)end + d * 16 - 16L);
			do
			{
				remaining--;
				yyg(current);
				current = (OdCmColor*)((byte*)current - 16L);
			}
			while (remaining != 0);
		}
	}

	/// <summary>
	/// Only resizes through tfv. Unlike ResizeColorArray, it does not visit the new elements.
	/// </summary>
	internal static unsafe void ResizeCurveArray(yg* self, uint logicalLength, uint len, int d)
	{
		tfv(self, (uint)d + len, true);
	}

	/// <summary>
	/// Uses the same offset walk as CopyConstructColors. The self parameter is not read.
	/// </summary>
	internal static unsafe void CopyColorsToArray(ceo* self, OdCmColor* dest, OdCmColor* source, uint len)
	{
		uint remaining = len;
		OdCmColor* current = source;
		if (len == 0)
		{
			return;
		}
		int offset = (int)((byte*)dest - (byte*)source);
		do
		{
			remaining--;
			yyg((OdCmColor*)(offset + (byte*)current), current);
			current++;
		}
		while (remaining != 0);
	}

	internal static unsafe OdCmColor* ForwardColor(OdCmColor* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identical copy loop: destination and source ranges are paired element by element using their
	/// byte distance.
	/// </summary>
	internal static unsafe void CopyConstructColorRange(OdCmColor* pDestination, OdCmColor* pSource, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		int offset = (int)((byte*)pDestination - (byte*)pSource);
		do
		{
			numElements--;
			yyg((OdCmColor*)(offset + (byte*)pSource), pSource);
			pSource++;
		}
		while (numElements != 0);
	}

	/// <summary>
	/// Visits elements from last to first. With 3 elements it calls yyg on offsets 32, 16, then 0.
	/// A count of 0 touches nothing.
	/// </summary>
	internal static unsafe void DestroyColors(OdCmColor* pDestination, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		OdCmColor* current = (OdCmColor*)((byte*)pDestination + numElements * 16 - 16L);
		do
		{
			numElements--;
			yyg(current);
			current = (OdCmColor*)((byte*)current - 16L);
		}
		while (numElements != 0);
	}

	internal static unsafe void ConstructColorCopy(OdCmColor* pElement, OdCmColor* value)
	{
		yyg(pElement, value);
	}

	internal static unsafe void DestroyColor(OdCmColor* pElement)
	{
		yyg(pElement);
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, fw.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, fw.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, jk.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, jk.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	internal static unsafe OdDbHelix* GetHelix(ces* self)
	{
		return (OdDbHelix*)*(int*)self;
	}

	/// <summary>
	/// Same zero-then-call pattern for the helix pointer, via tgd.
	/// </summary>
	internal static unsafe ces* ConstructHelixPtr(ces* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		tgd(self, *(int*)pObject);
		return self;
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, li.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, li.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	/// <summary>
	/// Passes the call straight to acfs with self viewed as the base OdDbHighlightOverrule, keeping
	/// every argument.
	/// </summary>
	internal static unsafe void BaseHighlight(MgHighlightOverrule* self, OdDbEntity* pSubject, [MarshalAs(UnmanagedType.U1)] bool bDoIt, OdDbFullSubentPath* pSubId, [MarshalAs(UnmanagedType.U1)] bool highlightAll)
	{
		acfs((OdDbHighlightOverrule*)self, pSubject, bDoIt, pSubId, highlightAll);
	}

	internal static unsafe MgHighlightOverrule* GetHighlightOverrule(cet* self)
	{
		return (MgHighlightOverrule*)*(int*)self;
	}

	/// <summary>
	/// The reference count lives 24 bytes into the wrapper, as in AddHighlightRef.
	/// </summary>
	internal static unsafe int GetHighlightRefCount(ceu* self)
	{
		return xre((OdRefCounter*)((byte*)self + 24L));
	}

	internal static unsafe void AddHighlightRef(ceu* self)
	{
		xrf((OdRefCounter*)((byte*)self + 24L));
	}

	/// <summary>
	/// The slot must hold a live handle made by ConstructHighlightOverruleHandle. If the target is
	/// not a HighlightOverrule, the cast throws.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe HighlightOverrule GetManagedHighlightOverrule(cev* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		object target = handle.Target;
		return (HighlightOverrule)target;
	}

	/// <summary>
	/// Replaces only the handle's target, so the handle keeps its identity and the slot value stays
	/// the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe cev* SetManagedHighlightOverrule(cev* self, HighlightOverrule t)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = t;
		return self;
	}

	/// <summary>
	/// Offset 8 holds the flag that SetOverruleFlag sets to 1 and ClearOverruleFlag resets to 0.
	/// </summary>
	internal static unsafe void SetOverruleFlag(cew* self)
	{
		*(int*)((byte*)self + 8L) = 1;
	}

	internal static unsafe void ClearOverruleFlag(cew* self)
	{
		*(int*)((byte*)self + 8L) = 0;
	}

	/// <summary>
	/// Stores the pointer as given. The mode argument is not read.
	/// </summary>
	internal static unsafe cet* ConstructHighlightOverrulePtr(cet* self, MgHighlightOverrule* pObject, OdRxObjMod mode)
	{
		*(int*)self = (int)pObject;
		return self;
	}

	internal static unsafe void FreeHighlightMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void ReleaseHighlightWrapper(ceu* self)
	{
		the((cew*)self);
	}

	internal static unsafe void ReleaseMgHighlightOverrule(MgHighlightOverrule* self)
	{
		the((cew*)self);
	}

	internal static unsafe void DestroyHighlightOverrule(OdDbHighlightOverrule* self)
	{
		aabd((OdRxOverrule*)self);
	}

	/// <summary>
	/// The slot is zeroed after Free. A later Get or Set on the same slot would then build a handle
	/// from 0 rather than from the freed value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeHighlightOverruleHandle(cev* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)self = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe cev* ConstructHighlightOverruleHandle(cev* self)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)pointer.ToPointer();
		return self;
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, ae.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	internal static unsafe void delete(void* _Obj, void* _Where, ae.__clr_placement_new_t _Unnamed_Parameter2)
	{
	}

	/// <summary>
	/// The managed-services handle slot lies 408 bytes into self. If the managed NewProgressMeter
	/// returns null, wwl supplies the meter for self. Otherwise NewProgressMeter is called a second
	/// time, and that result's GetImpObj is returned.
	/// </summary>
	internal static unsafe OdDbHostAppProgressMeter* NewProgressMeter(OdMgHostApplicationServices* self)
	{
		OdMgHostApplicationServices* services = (OdMgHostApplicationServices*)((byte*)self + 408L);
		return ((DisposableWrapper)GetManagedHostServices((cfc*)services).NewProgressMeter() == null) ? wwl((ExHostAppServices*)self) : GetManagedHostServices((cfc*)services).NewProgressMeter().GetImpObj();
	}

	/// <summary>
	/// A null, empty or missing directory leaves the list unchanged. Otherwise every path matching
	/// filter is appended after the existing entries. An empty match array gives last = -1, so the
	/// loop body never runs.
	/// </summary>
	internal static void CollectFiles(ref List<string> files, string directory, string filter)
	{
		if (directory != null && directory != "" && Directory.Exists(directory))
		{
			int index = default(int);
			string[] found = Directory.GetFiles(directory, filter);
			int first = default(int);
			int last = checked(found.Length - 1);
			index = first;
			if (index <= last)
			{
				do
				{
					files.Add(found[index]);
					checked
					{
						index++;
					}
				}
				while (index <= last);
			}
		}
	}

	/// <summary>
	/// Reads the Database target of the handle in the slot. The cast throws if the target is some
	/// other type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Database GetManagedDatabase(cex* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		object target = handle.Target;
		return (Database)target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe cex* SetManagedDatabase(cex* self, Database t)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = t;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDatabaseHandle(cex* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Unlike ConstructEmptyHandle, the handle is created already pointing at t.
	/// </summary>
	internal static unsafe cex* ConstructDatabaseHandle(cex* self, Database t)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(t);
		*(int*)self = (int)pointer.ToPointer();
		return self;
	}

	internal static unsafe OdMgHostApplicationServices* GetHostServices(cey* self)
	{
		return (OdMgHostApplicationServices*)*(int*)self;
	}

	/// <summary>
	/// The host services reference count sits 416 bytes in, and AddHostServicesRef uses the same
	/// offset.
	/// </summary>
	internal static unsafe int GetHostServicesRefCount(cez* self)
	{
		return xre((OdRefCounter*)((byte*)self + 416L));
	}

	internal static unsafe void AddHostServicesRef(cez* self)
	{
		xrf((OdRefCounter*)((byte*)self + 416L));
	}

	/// <summary>
	/// The undo controller keeps its count at offset 28.
	/// </summary>
	internal static unsafe int GetUndoControllerRefCount(cfb* self)
	{
		return xre((OdRefCounter*)((byte*)self + 28L));
	}

	internal static unsafe void AddUndoControllerRef(cfb* self)
	{
		xrf((OdRefCounter*)((byte*)self + 28L));
	}

	[SecuritySafeCritical]
	internal static unsafe HostApplicationServices GetManagedHostServices(cfc* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		object target = handle.Target;
		return (HostApplicationServices)target;
	}

	/// <summary>
	/// Same lookup as GetManagedHostServices, kept as a separate entry point.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe HostApplicationServices GetManagedHostServicesConst(cfc* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		object target = handle.Target;
		return (HostApplicationServices)target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe cfc* SetManagedHostServices(cfc* self, HostApplicationServices t)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = t;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot, mirroring FreeDatabaseHandle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeHostServicesHandle(cfc* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)self = 0;
	}

	internal static unsafe cfc* ConstructHostServicesHandle(cfc* self, HostApplicationServices t)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(t);
		*(int*)self = (int)pointer.ToPointer();
		return self;
	}

	internal static unsafe OdFontServices* GetFontServices(cfd* self)
	{
		return (OdFontServices*)*(int*)self;
	}

	internal static unsafe OdFontServices* GetFontServicesConst(cfd* self)
	{
		return (OdFontServices*)*(int*)self;
	}

	/// <summary>
	/// Same zero-then-call pattern, using tjj for font services.
	/// </summary>
	internal static unsafe cfd* ConstructFontServicesPtr(cfd* self, OdRxObjectPtr* pObject)
	{
		*(int*)self = 0;
		tjj(self, *(int*)pObject);
		return self;
	}

	internal static unsafe bin* ConstructBaseObjectPtr(bin* self, OdBaseObjectPtr* pObject)
	{
		*(int*)self = 0;
		tjm(self, *(int*)pObject);
		return self;
	}

	internal static unsafe OdGsModule* GetGsModule(va* self)
	{
		return (OdGsModule*)*(int*)self;
	}

	/// <summary>
	/// Same zero-then-call pattern, using tjo for the graphics module pointer.
	/// </summary>
	internal static unsafe va* ConstructGsModulePtr(va* self, OdBaseObjectPtr* pObject)
	{
		*(int*)self = 0;
		tjo(self, *(int*)pObject);
		return self;
	}

	internal static unsafe vb* ConstructEmptyPtr(vb* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe void DestroyList(std.cfg* self)
	{
		tjq(self);
	}

	internal static unsafe std.cfh* GetListAllocator(std.cfg* self)
	{
		return (std.cfh*)self;
	}

	internal static unsafe std.cfh* GetListAllocatorFromPair(std.cfi* self)
	{
		return (std.cfh*)self;
	}

	/// <summary>
	/// Frees the 12-byte node without running tkv on its value. Contrast DestroyListNode.
	/// </summary>
	internal static unsafe void FreeListNode(std.cfh* allocator, std.cfj* _Ptr)
	{
		delete((void*)_Ptr, 12u);
	}

	/// <summary>
	/// Stores the pointer as given. mode is not read, and the same holds for
	/// ConstructUndoControllerPtr.
	/// </summary>
	internal static unsafe cey* ConstructHostServicesPtr(cey* self, OdMgHostApplicationServices* pObject, OdRxObjMod mode)
	{
		*(int*)self = (int)pObject;
		return self;
	}

	internal static unsafe void FreeHostServicesMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe cfa* ConstructUndoControllerPtr(cfa* self, ExUndoController* pObject, OdRxObjMod mode)
	{
		*(int*)self = (int)pObject;
		return self;
	}

	internal static unsafe void FreeUndoControllerMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// tkv runs with 0 on the value 8 bytes into the node before the 12-byte node is freed.
	/// Reversing the two would touch freed memory.
	/// </summary>
	internal static unsafe void DestroyListNode(std.cfh* allocator, std.cfj* _Ptr)
	{
		tkv((aay*)((byte*)_Ptr + 8L), 0u);
		delete((void*)_Ptr, 12u);
	}

	internal static unsafe void DestroyListNodePointer(std.cfj** _Obj)
	{
	}

	internal static unsafe void DestroyUndoController(OdDbUndoController* self)
	{
		xri((OdRxObject*)self);
	}

	internal static unsafe void FreeUndoMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void FreeObjectMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Makes an empty handle for host services. SetManagedHostServices must fill it before
	/// GetManagedHostServices is used.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe cfc* ConstructHostServicesHandle(cfc* self)
	{
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)pointer.ToPointer();
		return self;
	}

	internal static unsafe aay* ForwardListValue(aay* _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyListValue(std.cfh* allocator, aay* _Ptr)
	{
		tkv(_Ptr, 0u);
	}

	internal static unsafe void* @new(uint _Cbuy, void* _Where, hy.__clr_placement_new_t _Unnamed_Parameter2)
	{
		return _Where;
	}

	/// <summary>
	/// The string data header sits 16 bytes before the character pointer stored in the string.
	/// </summary>
	internal static unsafe OdStringDataA* GetAnsiStringData(OdAnsiString* self)
	{
		return (OdStringDataA*)(*(int*)self - 16);
	}

	/// <summary>
	/// The hyperlink keeps its name at offset 4, description at 8, sub-location at 12 and flags at
	/// 16. Each setter copies through qwq into its own field.
	/// </summary>
	internal static unsafe void SetHyperlinkName(OdMgHyperlinkImpl* self, OdString* cName)
	{
		qwq((OdString*)((byte*)self + 4L), cName);
	}

	internal static unsafe void SetHyperlinkDescription(OdMgHyperlinkImpl* self, OdString* cDescription)
	{
		qwq((OdString*)((byte*)self + 8L), cDescription);
	}

	internal static unsafe void SetHyperlinkSubLocation(OdMgHyperlinkImpl* self, OdString* cSubLocation)
	{
		qwq((OdString*)((byte*)self + 12L), cSubLocation);
	}

	/// <summary>
	/// Fixed answers: this hyperlink always reports itself as outermost, and GetNestedLevel always
	/// returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOutermostContainer(OdMgHyperlinkImpl* self)
	{
		return true;
	}

	internal static unsafe int GetNestedLevel(OdMgHyperlinkImpl* self)
	{
		return 0;
	}

	/// <summary>
	/// Returns the raw flag word as stored by SetFlags, with no masking.
	/// </summary>
	internal static unsafe int GetFlags(OdMgHyperlinkImpl* self)
	{
		return *(int*)((byte*)self + 16L);
	}

	internal static unsafe void SetFlags(OdMgHyperlinkImpl* self, int lFlags)
	{
		*(int*)((byte*)self + 16L) = lFlags;
	}
}
