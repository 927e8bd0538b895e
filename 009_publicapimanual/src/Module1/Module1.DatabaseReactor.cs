/*
 * Bridges native drawing-database reactor callbacks to managed .NET events, and supplies the
 * low-level helpers those reactors need. Each On… handler gets a native reactor object and follows
 * a GCHandle stored 16 bytes into it to the managed event holder. It wraps the native database and
 * object pointers in managed types and raises the matching delegate only when one is attached. The
 * reactor objects keep a reference counter 24 bytes in, which is read and bumped through native
 * thiscall entry points. The other helpers build an ordered tree of database pointers by hand: a
 * header with a head-node pointer and a count, 24-byte nodes with three links, two flag bytes and
 * the key at offset 16, plus iterators, node holders and allocation checks.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;

#pragma warning disable 1591

internal unsafe partial class Module1
{
	/// <summary>
	/// Both counter entry points use thiscall, so the counter pointer is passed as the implicit
	/// object argument; callers pass the address 24 bytes into a reactor object.
	/// </summary>
	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int ReadRefCounter(OdRefCounter* counter);

	[DllImport("TD_Mgd_23.12_18", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int IncrementRefCounter(OdRefCounter* counter);

	/// <summary>
	/// Destroys any native RX object; the reactor-specific Destroy helpers below cast to the base
	/// pointer and forward here.
	/// </summary>
	[DllImport("TD_Mgd_23.12_18", EntryPoint = "DestroyRxObject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DestroyRxObject(OdRxObject* obj);

	/// <summary>
	/// Placement form: nothing is allocated and the given address comes back unchanged, so
	/// construction happens in storage the caller already owns; the matching delete does nothing
	/// for the same reason.
	/// </summary>
	internal static void* @new(uint size, void* where, nk.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static void delete(void* memory, void* where, nk.__clr_placement_new_t tag)
	{
	}

	internal static void AdoptIterator(std._Iterator_base0* iterator, void* parent)
	{
	}

	internal static void DestroyDatabaseReactor(OdDbDatabaseReactor* reactor)
	{
		DestroyRxObject((OdRxObject*)reactor);
	}

	internal static void DestroyEditorReactor(OdEditorReactor* reactor)
	{
		DestroyRxObject((OdRxObject*)reactor);
	}

	internal static void DestroyRxEventReactor(OdRxEventReactor* reactor)
	{
		DestroyRxObject((OdRxObject*)reactor);
	}

	/// <summary>
	/// Releases the set's nodes through the same routine the tree uses, treating the set header as
	/// both the tree data and its allocator.
	/// </summary>
	internal static void DestroyDatabaseSet(std.bpq* set)
	{
		qqn((std.bqf*)set, (std.bqh*)set);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ConstIteratorEquals(std.bpr* iterator, std.bpr* other)
	{
		// An iterator is one word holding its node's address, so two iterators are equal exactly
		// when they point at the same node.
		return *(int*)iterator == *(int*)other;
	}

	internal static std.bps* ConstIteratorArrow(std.bpr* iterator)
	{
		// The stored value sits 16 bytes into a node, after three 4-byte links and two flag bytes;
		// a node at address 4096 yields 4112.
		return (std.bps*)(*(int*)iterator + 16);
	}

	internal static CUnMgdDatabaseEventImpl* DetachUnmanagedEventImpl(bpt* sharedPtr)
	{
		// Moves ownership out of the holder: the pointer is read, the slot is cleared so the
		// holder no longer refers to it, and the raw object goes to the caller.
		int obj = *(int*)sharedPtr;
		*(int*)sharedPtr = 0;
		return (CUnMgdDatabaseEventImpl*)obj;
	}

	internal static int GetUnmanagedEventRefCount(bpu* impl)
	{
		// The reference counter lives 24 bytes into the event object; this reads it without
		// changing it.
		return ReadRefCounter((OdRefCounter*)((byte*)impl + 24));
	}

	internal static void AddRefUnmanagedEvent(bpu* impl)
	{
		IncrementRefCounter((OdRefCounter*)((byte*)impl + 24));
	}

	internal static CDatabaseReactorImpl* DetachDatabaseReactorImpl(bpv* sharedPtr)
	{
		// Same ownership transfer as for the event object: the slot is zeroed before the reactor
		// pointer is returned.
		int obj = *(int*)sharedPtr;
		*(int*)sharedPtr = 0;
		return (CDatabaseReactorImpl*)obj;
	}

	internal static int GetDatabaseReactorRefCount(bpw* impl)
	{
		return ReadRefCounter((OdRefCounter*)((byte*)impl + 24));
	}

	internal static void AddRefDatabaseReactor(bpw* impl)
	{
		IncrementRefCounter((OdRefCounter*)((byte*)impl + 24));
	}

	/// <summary>
	/// Both header words are zeroed first, so the count starts at 0; then a sentinel head node is
	/// allocated and stored in the first word.
	/// </summary>
	internal static std.bpq* ConstructDatabaseSet(std.bpq* set)
	{
		*(int*)set = 0;
		*(int*)((byte*)set + 4) = 0;
		*(int*)set = (int)BuyHeadNode((std.bqh*)set);
		return set;
	}

	internal static std.bpy* FindDatabase(std.bpx* tree, std.bpy* result, OdDbDatabase** key)
	{
		*(int*)result = (int)qqm(tree, key);
		return result;
	}

	/// <summary>
	/// The end position is the head sentinel itself, whose address is the tree's first word.
	/// </summary>
	internal static std.bpy* TreeEnd(std.bpx* tree, std.bpy* result)
	{
		*(int*)result = *(int*)tree;
		return result;
	}

	internal static void DestroyDatabaseTree(std.bpx* tree)
	{
		qqn((std.bqf*)tree, (std.bqh*)tree);
	}

	[SecuritySafeCritical]
	internal static CMgdDatabaseEventImpl GetManagedEventImpl(bpz* root)
	{
		// The slot holds the IntPtr form of a GCHandle; turning it back and reading Target gives
		// the managed holder, or null if nothing was assigned after InitManagedEventHandle.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
		return (CMgdDatabaseEventImpl)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static bpz* AssignManagedEventImpl(bpz* root, CMgdDatabaseEventImpl target)
	{
		// Retargets the existing handle instead of allocating a new one, so the value stored in
		// the slot does not change.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
		handle.Target = target;
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeManagedEventHandle(bpz* root)
	{
		// Frees the GCHandle and zeroes the slot; a later Get or Assign on this slot would pass
		// zero to GCHandle.FromIntPtr, which throws.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)root));
		handle.Free();
		*(int*)root = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static bpz* InitManagedEventHandle(bpz* root)
	{
		// Allocates a normal handle with no target yet, so the slot is valid before any holder is
		// assigned.
		IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(int*)root = (int)handle.ToPointer();
		return root;
	}

	internal static OdRxEvent* GetRxEvent(bqc* holder)
	{
		return (OdRxEvent*)*(int*)holder;
	}

	internal static std.bpy* ConstructTreeIterator(std.bpy* iterator, std.bqe* node, std.bqf* tree)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	internal static std.bpr* ConstructConstTreeIterator(std.bpr* iterator, std.bqe* node, std.bqf* tree)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	internal static std.bps* AddressOfValue(std.bps* value)
	{
		return value;
	}

	internal static std.bps* ConstIteratorDereference(std.bpr* iterator)
	{
		return (std.bps*)(*(int*)iterator + 16);
	}

	internal static std.bpm* ConstructSetIterator(std.bpm* iterator, std.bqe* node, std.bqf* tree)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	internal static std.bqf* GetTreeData(std.bpx* tree)
	{
		return (std.bqf*)tree;
	}

	internal static std.bqh* GetTreeAllocator(std.bpx* tree)
	{
		return (std.bqh*)tree;
	}

	/// <summary>
	/// Same setup as ConstructDatabaseSet; the comparer argument holds no state and is not stored.
	/// </summary>
	internal static std.bpx* ConstructTree(std.bpx* tree, std.bqi* comparer)
	{
		*(int*)tree = 0;
		*(int*)((byte*)tree + 4) = 0;
		*(int*)tree = (int)BuyHeadNode((std.bqh*)tree);
		return tree;
	}

	internal static std.bqh* GetPairAllocator(std.bqj* pair)
	{
		return (std.bqh*)pair;
	}

	internal static void AllocateTreeHead(std.bpx* tree)
	{
		*(int*)tree = (int)BuyHeadNode((std.bqh*)tree);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetIteratorNotEquals(std.bpm* iterator, std.bpm* other)
	{
		return *(int*)iterator != *(int*)other;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetIteratorEquals(std.bpm* iterator, std.bpm* other)
	{
		return *(int*)iterator == *(int*)other;
	}

	internal static void ClearTree(std.bpx* tree)
	{
		// Empties the tree: the head's link at offset 4 leads to the real nodes, which are erased.
		// Then all three head links point back at the head and the count word is zeroed, matching
		// a freshly bought head.
		std.bqe* head = (std.bqe*)*(int*)tree;
		EraseSubtree((std.bqf*)tree, (std.bqh*)tree, (std.bqe*)*(int*)((byte*)head + 4));
		*(int*)((byte*)head + 4) = (int)head;
		*(int*)head = (int)head;
		*(int*)((byte*)head + 8) = (int)head;
		*(int*)((byte*)tree + 4) = 0;
	}

	internal static std.bqk* ConstructUncheckedIterator(std.bqk* iterator, std.bqe* node, std.bqf* tree)
	{
		*(int*)iterator = (int)node;
		return iterator;
	}

	internal static void OrphanNodePointers(std.bqf* tree, std.bqe* node)
	{
	}

	internal static std.bps* ForwardValue(std.bps* value)
	{
		return value;
	}

	internal static std.bqf* ForwardTreeData(std.bqf* value)
	{
		return value;
	}

	internal static std.bpm* ForwardSetIterator(std.bpm* iterator)
	{
		return iterator;
	}

	internal static std.bqm* ConstructComparePair(std.bqm* pair, std._One_then_variadic_args_t tag, std.bqi* comparer, std._Zero_then_variadic_args_t* innerTag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		return pair;
	}

	/// <summary>
	/// A new head is its own neighbour on all three links and has both flag bytes set; byte 13 set
	/// to 1 is what EraseSubtree and IsBoundDuplicate test to stop at or skip the sentinel.
	/// </summary>
	internal static std.bqe* BuyHeadNode(std.bqh* allocator)
	{
		std.bqe* node = AllocateNodes(allocator, 1u);
		*(int*)node = (int)node;
		*(int*)((byte*)node + 4) = (int)node;
		*(int*)((byte*)node + 8) = (int)node;
		*((sbyte*)node + 12) = 1;
		*((sbyte*)node + 13) = 1;
		return node;
	}

	internal static void EraseSubtree(std.bqf* tree, std.bqh* allocator, std.bqe* root)
	{
		// Walks the chain of links at offset 0 in a loop and recurses only into the link at offset
		// 8, stopping at a node whose byte 13 is set. Each node's offset-0 link is read before the
		// node is freed.
		while (*((sbyte*)root + 13) == 0)
		{
			EraseSubtree(tree, allocator, (std.bqe*)*(int*)((byte*)root + 8));
			std.bqe* node = root;
			root = (std.bqe*)*(int*)root;
			delete((void*)node, 24u);
		}
	}

	internal static void FreeNode(std.bqh* allocator, std.bqe* node)
	{
		delete((void*)node, 24u);
	}

	internal static void SwapBytes(sbyte* left, sbyte* right)
	{
		sbyte temp = *left;
		*left = *right;
		*right = temp;
	}

	internal static void DestroyEmplaceNodeHolder(std.bqn* holder)
	{
		DestroyHeldNode((std.bqo*)holder);
	}

	/// <summary>
	/// Hands the node out of the holder and clears the slot, so a later DestroyHeldNode finds zero
	/// and frees nothing.
	/// </summary>
	internal static std.bqe* ReleaseHeldNode(std.bqo* holder)
	{
		int node = *(int*)((byte*)holder + 4);
		*(int*)((byte*)holder + 4) = 0;
		return (std.bqe*)node;
	}

	/// <summary>
	/// Stores the raw pointer only; the mode argument is ignored and the reference count is not
	/// touched here.
	/// </summary>
	internal static bpt* ConstructUnmanagedEventPtr(bpt* sharedPtr, CUnMgdDatabaseEventImpl* pObject, OdRxObjMod mode)
	{
		*(int*)sharedPtr = (int)pObject;
		return sharedPtr;
	}

	internal static void FreeUnmanagedEventMemory(void* p)
	{
		odrxFree(p);
	}

	internal static bpv* ConstructDatabaseReactorPtr(bpv* sharedPtr, CDatabaseReactorImpl* pObject, OdRxObjMod mode)
	{
		*(int*)sharedPtr = (int)pObject;
		return sharedPtr;
	}

	internal static void FreeDatabaseReactorMemory(void* p)
	{
		odrxFree(p);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LessDatabase(std.bqi* comparer, OdDbDatabase** left, OdDbDatabase** right)
	{
		// Orders databases by address, compared unsigned: an address with the top bit set sorts
		// after 4096 even though its int value is negative.
		return (uint)*(int*)left < (uint)*(int*)right;
	}

	internal static std.bqf* GetConstTreeData(std.bpx* tree)
	{
		return (std.bqf*)tree;
	}

	internal static std.bqi* GetTreeComparer(std.bpx* tree)
	{
		return (std.bqi*)tree;
	}

	internal static void CheckTreeGrowth(std.bpx* tree)
	{
		// When the count word at offset 4 equals the maximum that GetTreeMaxSize returns, qof is
		// called before any further node is added.
		if (178956970 == *(int*)((byte*)tree + 4))
		{
			qof();
		}
	}

	internal static std.bqe* AllocateNodes(std.bqh* allocator, uint count)
	{
		// The limit times the 24-byte node size is 4,294,967,280, just below 2^32, so the multiply
		// below cannot wrap for a count within the limit.
		if (count > 178956970u)
		{
			kmc();
		}
		uint size = count * 24u;
		void* memory;
		// Requests of 4096 bytes or more go through mys, smaller nonzero ones through the plain
		// @new overload, and zero yields null; one node is 24 bytes and takes the @new path.
		if (size >= 4096u)
		{
			memory = mys(size);
		}
		else if (size != 0u)
		{
			memory = @new(size);
		}
		else
		{
			memory = null;
		}
		return (std.bqe*)memory;
	}

	internal static void DestroyNodeHolder(std.bqp* holder)
	{
		DestroyHeldNode((std.bqo*)holder);
	}

	internal static void DestroyHeldNode(std.bqo* holder)
	{
		// The holder's second word is the node; zero, as after ReleaseHeldNode, means there is
		// nothing to free.
		uint node = (uint)*(int*)((byte*)holder + 4);
		if (node != 0u)
		{
			delete((void*)node, 24u);
		}
	}

	internal static std.bqi* GetPairComparer(std.bqm* pair)
	{
		return (std.bqi*)pair;
	}

	internal static uint GetTreeMaxSize(std.bpx* tree)
	{
		return 178956970u;
	}

	internal static std.bqh* GetConstTreeAllocator(std.bpx* tree)
	{
		return (std.bqh*)tree;
	}

	internal static uint GetAllocatorMaxSize(std.bqh* allocator)
	{
		return 178956970u;
	}

	internal static std.bqh* GetConstPairAllocator(std.bqj* pair)
	{
		return (std.bqh*)pair;
	}

	internal static std.bqj* ConstructAllocatorPair(std.bqj* pair, std._Zero_then_variadic_args_t tag)
	{
		*(int*)pair = 0;
		*(int*)((byte*)pair + 4) = 0;
		return pair;
	}

	internal static OdDbDatabase** GetNodeKey(std.bps* value)
	{
		return (OdDbDatabase**)value;
	}

	internal static std.bpl* ConstructNodePair(std.bpl* pair, std.bqe** first, std.bqe** second)
	{
		*(int*)pair = *(int*)first;
		*(int*)((byte*)pair + 4) = *(int*)second;
		return pair;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBoundDuplicate(std.bpx* tree, std.bqe* bound, OdDbDatabase** key)
	{
		// True only for a real node (byte 13 clear) whose key at offset 16 is not above key, using
		// the same unsigned comparison as LessDatabase.
		return *((sbyte*)bound + 13) == 0 && !((uint)*(int*)key < (uint)*(int*)((byte*)bound + 16));
	}

	internal static std.bql* ConstructNodeBoolPair(std.bql* pair, std.bqe** first, bool* second)
	{
		*(int*)pair = *(int*)first;
		*((byte*)pair + 4) = *(byte*)second;
		return pair;
	}

	internal static OdDbDatabase** ForwardDatabase(OdDbDatabase** database)
	{
		return database;
	}

	internal static std.bqt* ConstructDatabaseTuple(std.bqt* tuple, OdDbDatabase** database)
	{
		*(int*)tuple = (int)database;
		return tuple;
	}

	internal static std.zl* ConstructEmptyTuple(std.zl* tuple)
	{
		return tuple;
	}

	internal static std.bql* ConstructMovedNodeBoolPair(std.bql* pair, std.bqe** first, bool* second)
	{
		*(int*)pair = *(int*)first;
		*((byte*)pair + 4) = *(byte*)second;
		return pair;
	}

	internal static void DeallocateNode(std.bqh* allocator, std.bqe* node)
	{
		delete((void*)node, 24u);
	}

	internal static void VerifyIteratorRange(std.bpm* first, std.bpm* last)
	{
	}

	internal static std.bqi* ForwardComparer(std.bqi* comparer)
	{
		return comparer;
	}

	internal static std._Zero_then_variadic_args_t* ForwardZeroArgsTag(std._Zero_then_variadic_args_t* tag)
	{
		return tag;
	}

	internal static void ConstructNodePointer(std.bqe** target, std.bqe** source)
	{
		*(int*)target = *(int*)source;
	}

	/// <summary>
	/// Installs the new pointer and returns the previous one, which the caller is then responsible
	/// for.
	/// </summary>
	internal static std.bqe* ExchangeNodePointer(std.bqe** target, std.bqe** newValue)
	{
		int old = *(int*)target;
		*(int*)target = *(int*)newValue;
		return (std.bqe*)old;
	}

	internal static std.bps* GetValueAddress(std.bps* value)
	{
		return value;
	}

	internal static void DestroyValue(std.bqh* allocator, std.bps* value)
	{
	}

	internal static sbyte* ForwardFlag(sbyte* flag)
	{
		return flag;
	}

	internal static void DestroyNodePointer(std.bqe** target)
	{
	}

	internal static std.bqe* ExchangeNodePointerWithVoid(std.bqe** target, void** newValue)
	{
		int old = *(int*)target;
		*(int*)target = *(int*)newValue;
		return (std.bqe*)old;
	}

	internal static std.bqf* GetTreeDataAddress(std.bqf* value)
	{
		return value;
	}

	/// <summary>
	/// Same limit and size as AllocateNodes; a count of 3 gives 72 bytes.
	/// </summary>
	internal static uint GetNodeAllocationSize(uint count)
	{
		if (count > 178956970u)
		{
			kmc();
		}
		return count * 24u;
	}

	internal static void ReleaseSharedEventMemory(void* p)
	{
		odrxFree(p);
	}

	internal static void ReleaseSharedReactorMemory(void* p)
	{
		odrxFree(p);
	}

	internal static std.bqf* ConstructTreeData(std.bqf* data)
	{
		*(int*)data = 0;
		*(int*)((byte*)data + 4) = 0;
		return data;
	}

	internal static std.bqh* GetAllocator(std.bqh* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Clears the node word first, then fills it with one node from the allocator kept in the
	/// holder's first word.
	/// </summary>
	internal static void AllocateHeldNode(std.bqo* holder)
	{
		*(int*)((byte*)holder + 4) = 0;
		*(int*)((byte*)holder + 4) = (int)AllocateNodes((std.bqh*)*(int*)holder, 1u);
	}

	/// <summary>
	/// Records the allocator and starts with no node, so destroying an unused holder frees nothing.
	/// </summary>
	internal static std.bqo* ConstructNodeHolder(std.bqo* holder, std.bqh* allocator)
	{
		*(int*)holder = (int)allocator;
		*(int*)((byte*)holder + 4) = 0;
		return holder;
	}

	internal static std.bqe** ForwardNodePointer(std.bqe** node)
	{
		return node;
	}

	internal static std.bqe** ForwardNodePointerReference(std.bqe** node)
	{
		return node;
	}

	internal static bool* ForwardBool(bool* value)
	{
		return value;
	}

	internal static std.bqt* ConstructDatabaseTupleReference(std.bqt* tuple, OdDbDatabase** database)
	{
		*(int*)tuple = (int)database;
		return tuple;
	}

	internal static std.piecewise_construct_t* ForwardPiecewiseTag(std.piecewise_construct_t* tag)
	{
		return tag;
	}

	internal static std.bqt* ForwardDatabaseTuple(std.bqt* tuple)
	{
		return tuple;
	}

	internal static std.zl* ForwardEmptyTuple(std.zl* tuple)
	{
		return tuple;
	}

	internal static void CopyNodePointer(std.bqe** target, std.bqe** source)
	{
		*(int*)target = *(int*)source;
	}

	internal static std.bqe** MoveNodePointer(std.bqe** node)
	{
		return node;
	}

	internal static std.bqe** AddressOfNodePointer(std.bqe** node)
	{
		return node;
	}

	internal static void* VoidifyNodePointer(std.bqe** node)
	{
		return (void*)node;
	}

	internal static std.bqt* ConstructDatabaseTupleExact(std.bqt* tuple, std._Exact_args_t tag, OdDbDatabase** database)
	{
		*(int*)tuple = (int)database;
		return tuple;
	}

	internal static void* VoidifyValue(std.bps* value)
	{
		return (void*)value;
	}

	internal static std.zl* ConstructEmptyTupleExact(std.zl* tuple, std._Exact_args_t tag)
	{
		return tuple;
	}

	internal static std.bqu* ConstructTupleValue(std.bqu* tupleValue, OdDbDatabase** database)
	{
		*(int*)tupleValue = (int)database;
		return tupleValue;
	}

	/// <summary>
	/// The tuple holds the address of the database pointer, so one dereference yields the
	/// OdDbDatabase**.
	/// </summary>
	internal static OdDbDatabase** GetTupleDatabase(std.bqt* tuple)
	{
		return (OdDbDatabase**)*(int*)tuple;
	}

	internal static std.bqt* ForwardDatabaseTupleValue(std.bqt* tuple)
	{
		return tuple;
	}

	internal static void* @new(uint size, void* where, fc.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static void delete(void* memory, void* where, fc.__clr_placement_new_t tag)
	{
	}

	internal static void* @new(uint size, void* where, fb.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static void delete(void* memory, void* where, fb.__clr_placement_new_t tag)
	{
	}

	internal static void* @new(uint size, void* where, jn.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static void delete(void* memory, void* where, jn.__clr_placement_new_t tag)
	{
	}

	internal static OdDbCompoundObjectId* GetCompoundObjectId(bqx* smartPtr)
	{
		return (OdDbCompoundObjectId*)*(int*)smartPtr;
	}

	internal static bqx* ConstructCompoundObjectIdPtr(bqx* smartPtr, OdRxObjectPtr* pObject)
	{
		*(int*)smartPtr = 0;
		// The smart pointer is zeroed before quc is called with the raw object taken from pObject.
		quc(smartPtr, (OdRxObject*)*(int*)pObject);
		return smartPtr;
	}

	internal static void* @new(uint size, void* where, ed.__clr_placement_new_t tag)
	{
		return where;
	}

	internal static void delete(void* memory, void* where, ed.__clr_placement_new_t tag)
	{
	}

	internal static XrefOperation ToXrefOperation(OdXrefSubCommand subCmd)
	{
		// Maps native xref sub-commands to the managed enum; kBind and kXBind both become the bind
		// operation.
		switch (subCmd)
		{
			case OdXrefSubCommand.kAttach:
				return XrefOperation.XrefAttachOperation;
			case OdXrefSubCommand.kBind:
				return XrefOperation.XrefBindOperation;
			case OdXrefSubCommand.kDetach:
				return XrefOperation.XrefDetachOperation;
			case OdXrefSubCommand.kOverlay:
				return XrefOperation.XrefOverlayOperation;
			case OdXrefSubCommand.kPath:
				return XrefOperation.XrefPathOperation;
			case OdXrefSubCommand.kReload:
				return XrefOperation.XrefReloadOperation;
			case OdXrefSubCommand.kResolve:
				return XrefOperation.XrefResolveOperation;
			case OdXrefSubCommand.kUnload:
				return XrefOperation.XrefUnloadOperation;
			case OdXrefSubCommand.kXBind:
				return XrefOperation.XrefBindOperation;
			// Any code not listed falls back to the attach operation.
			default:
				return XrefOperation.XrefAttachOperation;
		}
	}

	internal static void OnObjectAppended(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdDbObject* pObject)
	{
		// Each reactor handler resolves the holder from the slot 16 bytes in, returns early when
		// the delegate is null, and raises it with a Database wrapper built with false as its
		// second argument.
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pObjectAppendedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			// RXObject.Create wraps the native object; the cast through object to DBObject throws
			// InvalidCastException if the wrapper is of another type.
			qwc(handle).m_pObjectAppendedEvent.Invoke(new Database(database, false), new ObjectEventArgs((DBObject)(object)RXObject.Create((OdRxObject*)pObject)));
		}
	}

	internal static void OnObjectUnappended(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdDbObject* pObject)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pObjectUnappendedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			qwc(handle).m_pObjectUnappendedEvent.Invoke(new Database(database, false), new ObjectEventArgs((DBObject)(object)RXObject.Create((OdRxObject*)pObject)));
		}
	}

	internal static void OnObjectReappended(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdDbObject* pObject)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pObjectReappendedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			qwc(handle).m_pObjectReappendedEvent.Invoke(new Database(database, false), new ObjectEventArgs((DBObject)(object)RXObject.Create((OdRxObject*)pObject)));
		}
	}

	internal static void OnObjectOpenedForModify(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdDbObject* pObject)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pObjectOpenedForModifyEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			qwc(handle).m_pObjectOpenedForModifyEvent.Invoke(new Database(database, false), new ObjectEventArgs((DBObject)(object)RXObject.Create((OdRxObject*)pObject)));
		}
	}

	internal static void OnObjectModified(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdDbObject* pObject)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pObjectModifiedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			qwc(handle).m_pObjectModifiedEvent.Invoke(new Database(database, false), new ObjectEventArgs((DBObject)(object)RXObject.Create((OdRxObject*)pObject)));
		}
	}

	internal static void OnObjectErased(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdDbObject* pObject, [MarshalAs(UnmanagedType.U1)] bool erased)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pObjectErasedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			// Like the other object events, but the native erased flag is passed on to handlers.
			qwc(handle).m_pObjectErasedEvent.Invoke(new Database(database, false), new ObjectErasedEventArgs((DBObject)(object)RXObject.Create((OdRxObject*)pObject), erased));
		}
	}

	internal static void OnSystemVariableWillChange(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdString* name)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pSystemVariableWillChangeEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			char* text = (char*)kcr(name);
			// new string(char*) copies up to the terminating null, so the managed name stays valid
			// after the native call returns.
			qwc(handle).m_pSystemVariableWillChangeEvent.Invoke(new Database(database, false), new SystemVariableChangingEventArgs(new string(text)));
		}
	}

	internal static void OnSystemVariableChanged(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdString* name)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pSystemVariableChangedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			char* text = (char*)kcr(name);
			// Unlike the will-change event, these arguments are built with true as their first
			// value.
			qwc(handle).m_pSystemVariableChangedEvent.Invoke(new Database(database, false), new SystemVariableChangedEventArgs(true, new string(text)));
		}
	}

	internal static void OnProxyResurrectionCompleted(CDatabaseReactorImpl* impl, OdDbDatabase* pDb, OdString* appname, zm* objectIds)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_pProxyResurrectionCompletedEvent != null)
		{
			// A 4-byte buffer gets a copy of the id array's data pointer, and the counter 16 bytes
			// before that data is incremented, so the array gains a reference for the managed
			// collection.
			zm* buffer = (zm*)@new(4u);
			zm* idsCopy;
			bool constructed = false;
			try
			{
				// If the allocation returned null, no reference is taken and a zero pointer is
				// passed on.
				if (buffer != null)
				{
					int data = *(int*)objectIds;
					*(int*)buffer = data;
					IncrementRefCounter((OdRefCounter*)(data - 16));
					idsCopy = buffer;
				}
				else
				{
					idsCopy = null;
				}
				constructed = true;
			}
			finally
			{
				// If anything throws before the copy is marked complete, the buffer is released
				// here; otherwise it goes to the ObjectIdCollection below.
				if (!constructed)
				{
					delete((void*)buffer, 4u);
				}
			}
			IntPtr ids = new IntPtr((void*)idsCopy);
			IntPtr database = new IntPtr((void*)pDb);
			char* text = (char*)kcr(appname);
			qwc(handle).m_pProxyResurrectionCompletedEvent.Invoke(new Database(database, false), new ProxyResurrectionCompletedEventArgs(new ObjectIdCollection(ids, true), new string(text)));
		}
	}

	internal static void OnGoodbye(CDatabaseReactorImpl* impl, OdDbDatabase* pDb)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if (qwc(handle).m_goodByeHandler != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			qwc(handle).m_goodByeHandler.Invoke(new Database(database, false), new EventArgs());
		}
	}

	internal static void OnDwgFileOpened(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb, OdString* filename)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		// Handlers on the unmanaged event object also compare the holder's m_db with pDb, so a
		// holder only reports file events for its own database.
		if ((IntPtr)qwc(handle).m_db == (IntPtr)pDb && qwc(handle).m_pDwgFileOpenedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			char* text = (char*)kcr(filename);
			qwc(handle).m_pDwgFileOpenedEvent.Invoke(new Database(database, false), new DatabaseIOEventArgs(new string(text)));
		}
	}

	internal static void OnInitialDwgFileOpenComplete(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
	{
		bpz* handle = (bpz*)((byte*)impl + 16);
		if ((IntPtr)qwc(handle).m_db == (IntPtr)pDb && qwc(handle).m_pInitialDwgFileOpenCompleteEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			qwc(handle).m_pInitialDwgFileOpenCompleteEvent.Invoke(new Database(database, false), new EventArgs());
		}
	}

	internal static void OnDatabaseConstructed(CUnMgdDatabaseEventImpl* impl, OdDbDatabase* pDb)
	{
		// The construction event is a static field, so it fires for every database; impl is not
		// read.
		if (CMgdDatabaseEventImpl.m_pDatabaseConstructedEvent != null)
		{
			IntPtr database = new IntPtr((void*)pDb);
			CMgdDatabaseEventImpl.m_pDatabaseConstructedEvent.Invoke(new Database(database, false), new EventArgs());
		}
	}
}

#pragma warning restore 1591
