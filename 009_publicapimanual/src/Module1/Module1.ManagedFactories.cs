/*
 * Supplies the low-level helpers that native containers, smart pointers and managed handles in
 * this module rely on, working on raw memory at fixed byte offsets. Tree and pointer-vector
 * allocations go through AllocateBytes-style size checks and AllocateAligned for blocks of 4096
 * bytes or more, while guard and backout structs hand ownership of a new node or range over to the
 * caller. The GCHandle helpers keep a managed ProgressMeter, StreamBuf or DisposableWrapper
 * reachable from a native object: a handle is allocated with an empty target, set, read and
 * finally freed. Many small casts, forwards and placement-new overloads return their argument
 * unchanged.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Teigha.Runtime;

internal partial class Module1
{
	internal unsafe static void DestroyFactoryPointerRange(ManagedFactoryBase** first, ManagedFactoryBase** last, std.azh* allocator)
	{
	}

	internal unsafe static void ReleaseHeldPointer(std.azk* a)
	{
		// The held pointer lives at offset 4 and the value passed with it at offset 0; when offset
		// 4 is null, mti is not called.
		void* held = *(void**)((byte*)a + 4);
		if (held != null)
		{
			// The argument order is held pointer first, then the value from offset 0.
			mti(held, *(void**)a);
		}
	}

	internal unsafe static void ClearHeldPointer(std.azk* a)
	{
		*(void**)((byte*)a + 4) = null;
	}

	internal unsafe static void FreeMaterialMapObject(void* p)
	{
		// Passes the block straight to odrxFree with no null test of its own.
		odrxFree(p);
	}

	/// <summary>
	/// Stores the pointer into the slot as given; mode is not read and no call is made on the
	/// object.
	/// </summary>
	internal unsafe static aoa* AttachMaterialMap(aoa* a, OdGiMaterialMapNet* pObject, OdRxObjMod mode)
	{
		*(OdGiMaterialMapNet**)a = pObject;
		return a;
	}

	internal unsafe static void FreeMaterialColorObject(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void FreeMaterialTextureObject(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static aod* AttachMaterialColor(aod* a, OdGiMaterialColorNet* pObject, OdRxObjMod mode)
	{
		*(OdGiMaterialColorNet**)a = pObject;
		return a;
	}

	internal unsafe static std.ayy* GetKeyCompare(std.avn* a, std.ayy* compare)
	{
		// Returns the compare slot it was given; the tree argument is not read.
		return compare;
	}

	internal unsafe static std.ayt* AllocateTreeNodes(std.ayx* a, uint count)
	{
		// 134217727 is the largest count whose product with 32 still fits in a uint (134217727 *
		// 32 = 4294967264); above it kmc is called before any multiply.
		if (count > 134217727u)
		{
			kmc();
		}
		// Each tree node takes 32 bytes, so one node asks for 32 bytes and 128 nodes ask for 4096.
		uint bytes = count * 32u;
		void* block;
		// From 4096 bytes up the block goes through AllocateAligned, which aligns it to 32 bytes;
		// for example 128 nodes take this path and 127 nodes (4064 bytes) use @new.
		if (bytes >= 4096u)
		{
			block = AllocateAligned(bytes);
		}
		else if (bytes != 0u)
		{
			block = @new(bytes);
		}
		else
		{
			// A zero count yields a null block rather than a zero-sized allocation.
			block = null;
		}
		return (std.ayt*)block;
	}

	internal unsafe static void ConstructNullPointers(OdRxObjectPtr* pDestination, uint numElements)
	{
		// Fills slots from the last one down to the first, 4 bytes apart; a count of 0 writes
		// nothing.
		while (numElements != 0u)
		{
			numElements--;
			*(void**)((byte*)pDestination + numElements * 4u) = null;
		}
	}

	/// <summary>
	/// Nulls the three pointer slots at offsets 0, 4 and 8, so Capacity, which subtracts offset 0
	/// from offset 8, reads 0 afterwards.
	/// </summary>
	internal unsafe static std.azm* ClearVectorStorage(std.azm* a)
	{
		*(void**)a = null;
		*(void**)((byte*)a + 4) = null;
		*(void**)((byte*)a + 8) = null;
		return a;
	}

	internal unsafe static std.azc* InitAllocator(std.azc* a)
	{
		return a;
	}

	internal unsafe static std.azn* ClearVectorStorage(std.azn* a)
	{
		*(void**)a = null;
		*(void**)((byte*)a + 4) = null;
		*(void**)((byte*)a + 8) = null;
		return a;
	}

	internal unsafe static std.azh* InitAllocator(std.azh* a)
	{
		return a;
	}

	/// <summary>
	/// The object pointer goes at offset 0 and a separately allocated int counter at offset 4.
	/// </summary>
	internal unsafe static ads* InitSharedPointer(ads* a, OdGeLineSeg2d* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGeLineSeg2d**)a = pObject;
		if (pObject != null)
		{
			// The counter is a 4-byte block from odrxAlloc that starts at 1 for this first owner;
			// no counter is allocated for a null object.
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static adq* InitSharedPointer(adq* a, OdGeCircArc3d* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGeCircArc3d**)a = pObject;
		if (pObject != null)
		{
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static ado* InitSharedPointer(ado* a, OdGeCircArc2d* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGeCircArc2d**)a = pObject;
		if (pObject != null)
		{
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static std.ayy* GetTreeCompare(std.avn* a)
	{
		// The comparison object sits at the very start of the tree, so a cast is enough to reach
		// it.
		return (std.ayy*)a;
	}

	internal unsafe static void ConstructNullPointer(OdRxObjectPtr* pElement)
	{
		*(void**)pElement = null;
	}

	internal unsafe static ack* InitSharedPointer(ack* a, OdGePlane* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGePlane**)a = pObject;
		if (pObject != null)
		{
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static acg* InitSharedPointer(acg* a, OdGeLineSeg3d* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGeLineSeg3d**)a = pObject;
		if (pObject != null)
		{
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static ace* InitSharedPointer(ace* a, OdGeLine3d* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGeLine3d**)a = pObject;
		if (pObject != null)
		{
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static abw* InitSharedPointer(abw* a, OdGeSurface* pObject)
	{
		*(int**)((byte*)a + 4) = null;
		*(OdGeSurface**)a = pObject;
		if (pObject != null)
		{
			int* refCount = (int*)odrxAlloc(4u);
			*(int**)((byte*)a + 4) = refCount;
			*refCount = 1;
		}
		return a;
	}

	internal unsafe static std.ayy* GetTreeCompare(std.azj* a)
	{
		return (std.ayy*)a;
	}

	internal unsafe static std.ayx* ForwardAllocator(std.ayx* arg)
	{
		return arg;
	}

	/// <summary>
	/// Only the two pointer slots at offsets 0 and 4 are nulled; the tag, compare and allocator
	/// arguments are not stored.
	/// </summary>
	internal unsafe static std.azj* InitTreeStorage(std.azj* a, std._One_then_variadic_args_t tag, std.ayy* compare, std._One_then_variadic_args_t* innerTag, std.ayx* allocator)
	{
		*(void**)a = null;
		*(void**)((byte*)a + 4) = null;
		return a;
	}

	/// <summary>
	/// Writes the new node pointer into the slot and returns the one it replaced, so the caller
	/// takes over the old value.
	/// </summary>
	internal unsafe static std.ayt* Exchange(std.ayt** value, std.ayt** newValue)
	{
		std.ayt* old = *value;
		*value = *newValue;
		return old;
	}

	internal unsafe static void DeallocateNode(std.ayx* allocator, std.ayt* node)
	{
		// A null node is skipped; any other node goes to odrxFree.
		if (node != null)
		{
			odrxFree(node);
		}
	}

	internal unsafe static void FreeNode(std.ayx* allocator, std.ayt* node)
	{
		if (node != null)
		{
			odrxFree(node);
		}
	}

	internal unsafe static vi* UnfancyPointer(vi* ptr)
	{
		return ptr;
	}

	internal unsafe static void ConstructPointer(std.ayt** target, std.ayt** source)
	{
		*target = *source;
	}

	internal static uint GetNodeBytes(uint count)
	{
		// Same bound as AllocateTreeNodes: 134217727 nodes of 32 bytes is the most a uint byte
		// count can hold.
		if (count > 134217727u)
		{
			kmc();
		}
		return count * 32u;
	}

	internal unsafe static void* AllocateBytes(uint bytes)
	{
		if (bytes >= 4096u)
		{
			return AllocateAligned(bytes);
		}
		if (bytes != 0u)
		{
			return @new(bytes);
		}
		return null;
	}

	internal unsafe static void ReleaseObject(aoc* a)
	{
		// Every ReleaseObject overload casts its argument to OdRxObject and passes it to xri.
		xri((OdRxObject*)a);
	}

	internal unsafe static void ReleaseObject(OdGiMaterialColorNet* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void ReleaseObject(aob* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void DestroyMaterialMap(anz* a)
	{
		kvm((OdGiMaterialMapNet*)a);
	}

	internal unsafe static void FreeMaterialMapWrapper(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void FreeMaterialColorWrapper(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void FreeMaterialTextureWrapper(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Nulls the two pointer slots at offsets 0 and 4.
	/// </summary>
	internal unsafe static std.ayu* InitTreeRoot(std.ayu* a)
	{
		*(void**)a = null;
		*(void**)((byte*)a + 4) = null;
		return a;
	}

	internal unsafe static void OrphanPointerRange(std.ayn* a, vi* first, vi* last)
	{
	}

	internal unsafe static uint CalculateGrowth(std.ayn* a, uint newSize)
	{
		// Capacity counts 4-byte elements between the storage start at offset 0 and the storage
		// end at offset 8; for example 40 bytes gives 10.
		uint capacity = (uint)((*(byte**)((byte*)a + 8) - *(byte**)a) >> 2);
		uint half = capacity >> 1;
		// Written as a subtraction so capacity + half cannot overflow; once it would pass
		// 1073741823, the maximum element count is returned.
		if (capacity > 1073741823u - half)
		{
			return 1073741823u;
		}
		// Grows by half again, but never below the requested size: capacity 10 gives 15, so
		// newSize 12 returns 15 and newSize 20 returns 20.
		uint geometric = half + capacity;
		return geometric >= newSize ? geometric : newSize;
	}

	internal unsafe static uint MaxSize(std.ayn* a)
	{
		return 1073741823u;
	}

	internal unsafe static vi* AllocatePointers(std.azc* a, uint count)
	{
		// 1073741823 pointers of 4 bytes is 4294967292 bytes, the largest count that fits in a
		// uint; above it kmc is called.
		if (count > 1073741823u)
		{
			kmc();
		}
		uint bytes = count * 4u;
		void* block;
		// Blocks of 4096 bytes or more, which is 1024 pointers, take the 32-byte aligned path;
		// smaller nonzero blocks use @new.
		if (bytes >= 4096u)
		{
			block = AllocateAligned(bytes);
		}
		else if (bytes != 0u)
		{
			block = @new(bytes);
		}
		else
		{
			block = null;
		}
		return (vi*)block;
	}

	internal unsafe static void OrphanPointerRange(std.ayo* a, ManagedFactoryBase** first, ManagedFactoryBase** last)
	{
	}

	internal unsafe static uint CalculateGrowth(std.ayo* a, uint newSize)
	{
		// Same growth rule as the other CalculateGrowth overload, but here applied to vectors of
		// factory pointers: 1.5 times the capacity, capped at 1073741823.
		uint capacity = (uint)((*(byte**)((byte*)a + 8) - *(byte**)a) >> 2);
		uint half = capacity >> 1;
		if (capacity > 1073741823u - half)
		{
			return 1073741823u;
		}
		uint geometric = half + capacity;
		return geometric >= newSize ? geometric : newSize;
	}

	internal unsafe static uint MaxSize(std.ayo* a)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Same size checks and allocation split as AllocatePointers, returning the block typed as an
	/// array of factory pointers.
	/// </summary>
	internal unsafe static ManagedFactoryBase** AllocateFactories(std.azh* a, uint count)
	{
		if (count > 1073741823u)
		{
			kmc();
		}
		uint bytes = count * 4u;
		void* block;
		if (bytes >= 4096u)
		{
			block = AllocateAligned(bytes);
		}
		else if (bytes != 0u)
		{
			block = @new(bytes);
		}
		else
		{
			block = null;
		}
		return (ManagedFactoryBase**)block;
	}

	internal unsafe static std.azc* GetAllocator(std.ayn* a)
	{
		// The allocator is stored at the start of the container, so the cast gives its address.
		return (std.azc*)a;
	}

	internal unsafe static uint Capacity(std.ayn* a)
	{
		return (uint)((*(byte**)((byte*)a + 8) - *(byte**)a) >> 2);
	}

	internal unsafe static uint MaxSize(std.azc* allocator)
	{
		return 1073741823u;
	}

	internal unsafe static std.azh* GetAllocator(std.ayo* a)
	{
		return (std.azh*)a;
	}

	internal unsafe static uint Capacity(std.ayo* a)
	{
		return (uint)((*(byte**)((byte*)a + 8) - *(byte**)a) >> 2);
	}

	internal unsafe static uint MaxSize(std.azh* allocator)
	{
		return 1073741823u;
	}

	internal unsafe static std.azc* GetAllocator(std.azg* a)
	{
		return (std.azc*)a;
	}

	internal unsafe static std.azh* GetAllocator(std.azi* a)
	{
		return (std.azh*)a;
	}

	/// <summary>
	/// Only the two pointer slots are nulled; the tag and allocator arguments are not kept.
	/// </summary>
	internal unsafe static std.azf* InitTreeStorage(std.azf* a, std._One_then_variadic_args_t tag, std.ayx* allocator)
	{
		*(void**)a = null;
		*(void**)((byte*)a + 4) = null;
		return a;
	}

	internal unsafe static std.ayy* ForwardCompare(std.ayy* arg)
	{
		return arg;
	}

	internal unsafe static std._One_then_variadic_args_t* ForwardTag(std._One_then_variadic_args_t* arg)
	{
		return arg;
	}

	internal unsafe static std.avm* AddressOfValue(std.avm* value)
	{
		return value;
	}

	internal unsafe static void DestroyValue(std.ayx* allocator, std.avm* ptr)
	{
	}

	internal unsafe static void DestroyNodePointer(std.ayt** obj)
	{
	}

	internal unsafe static vi* DereferenceIterator(vi** it)
	{
		return *it;
	}

	internal unsafe static void ConstructPointer(ManagedFactoryBase** target, ManagedFactoryBase** source)
	{
		*target = *source;
	}

	internal unsafe static ManagedFactoryBase** UnfancyFactoryPointer(ManagedFactoryBase** ptr)
	{
		return ptr;
	}

	internal unsafe static void ConstructFactory(std.azh* allocator, ManagedFactoryBase** ptr, ManagedFactoryBase** source)
	{
		*ptr = *source;
	}

	/// <summary>
	/// Moves last - first bytes with memmove, so overlapping source and destination are allowed;
	/// the return value is dest advanced by the element count, which is the byte count shifted
	/// right by 2.
	/// </summary>
	internal unsafe static ManagedFactoryBase** MoveFactoryRange(ManagedFactoryBase** first, ManagedFactoryBase** last, ManagedFactoryBase** dest, std.azh* allocator)
	{
		int bytes = (int)((byte*)last - (byte*)first);
		memmove(dest, first, (uint)bytes);
		return dest + (bytes >> 2);
	}

	internal unsafe static ManagedFactoryBase** DereferenceIterator(ManagedFactoryBase*** it)
	{
		return *it;
	}

	internal unsafe static std.ayt** AddressOfNodePointer(std.ayt** value)
	{
		return value;
	}

	internal unsafe static void* ToVoidPointer(std.ayt** it)
	{
		return it;
	}

	internal unsafe static std.ayt** ForwardNodePointer(std.ayt** arg)
	{
		return arg;
	}

	internal unsafe static void* AllocateAligned(uint bytes)
	{
		// 35 extra bytes leave room for a 32-byte alignment shift plus a 4-byte slot that holds
		// the raw pointer.
		uint total = bytes + 35u;
		// If adding 35 wraps around a uint, total ends up no larger than bytes, and kmc is called.
		if (total <= bytes)
		{
			kmc();
		}
		void* raw = @new(total);
		if (raw != null)
		{
			// Rounds up to a 32-byte boundary with mask 0xFFFFFFE0; raw 0x1000 gives (0x1000 + 35)
			// & mask = 0x1020, so the gap is always between 4 and 35 bytes and the block still
			// ends inside total.
			void* aligned = (void*)(((uint)raw + 35u) & 4294967264u);
			*(void**)((byte*)aligned - 4) = raw;
			return aligned;
		}
		// Reached only when @new returned null.
		_invalid_parameter_noinfo_noreturn();
		return null;
	}

	internal unsafe static uint* Min(uint* left, uint* right)
	{
		uint* result;
		// Equal values select left: with both at 5 the left pointer is returned.
		if (*right >= *left)
		{
			result = left;
		}
		else
		{
			result = right;
		}
		return result;
	}

	internal static uint GetPointerBytes(uint count)
	{
		if (count > 1073741823u)
		{
			kmc();
		}
		// Same bound as AllocatePointers; the shift by 2 multiplies by the 4-byte pointer size.
		return count << 2;
	}

	internal unsafe static ManagedFactoryBase** ReleaseBackout(std.azs* a)
	{
		// The backout holds first at offset 0 and last at offset 4; copying last over first
		// empties the range, and the returned end becomes the caller's.
		ManagedFactoryBase** last = *(ManagedFactoryBase***)((byte*)a + 4);
		*(ManagedFactoryBase***)a = last;
		return last;
	}

	internal unsafe static void DisposeBackout(std.azs* a)
	{
	}

	/// <summary>
	/// first and last both start at dest, so the range is empty until elements are added, and the
	/// allocator is kept at offset 8.
	/// </summary>
	internal unsafe static std.azs* InitBackout(std.azs* a, ManagedFactoryBase** dest, std.azh* allocator)
	{
		*(ManagedFactoryBase***)a = dest;
		*(ManagedFactoryBase***)((byte*)a + 4) = dest;
		*(std.azh**)((byte*)a + 8) = allocator;
		return a;
	}

	internal unsafe static vi* ReleaseBackout(std.azt* a)
	{
		// Same handover as the factory-pointer ReleaseBackout, here for a range of vi pointers.
		vi* last = *(vi**)((byte*)a + 4);
		*(vi**)a = last;
		return last;
	}

	internal unsafe static std.azt* InitBackout(std.azt* a, vi* dest, std.azc* allocator)
	{
		*(vi**)a = dest;
		*(vi**)((byte*)a + 4) = dest;
		*(std.azc**)((byte*)a + 8) = allocator;
		return a;
	}

	internal unsafe static std.ayt* FindNode(std.avn* a, std.avm* value)
	{
		// Passes the tree, and the node pointer stored at its start, to mzs together with the
		// value; LocateNode does the same.
		return mzs((std.ayx*)a, *(std.ayt**)a, value);
	}

	internal unsafe static void EraseTree(std.ayu* a, std.ayx* allocator, std.ayt* root)
	{
		// Stops at the first node whose byte at offset 13 is nonzero; the node given at the start
		// may already be that one.
		while (*((sbyte*)root + 13) == 0)
		{
			// The subtree at offset 8 is erased by recursion, while the pointer at offset 0 is
			// followed in the loop, so recursion depth grows only along offset-8 links.
			EraseTree(a, allocator, *(std.ayt**)((byte*)root + 8));
			std.ayt* node = root;
			// The next node is read before the current one is freed, because the freed memory must
			// not be read.
			root = *(std.ayt**)root;
			if (node != null)
			{
				odrxFree(node);
			}
		}
	}

	internal unsafe static void* ToVoidPointer(vi* it)
	{
		return it;
	}

	internal unsafe static vi* ForwardPointer(vi* arg)
	{
		return arg;
	}

	internal unsafe static ManagedFactoryBase** AddressOfFactoryPointer(ManagedFactoryBase** value)
	{
		return value;
	}

	internal unsafe static void* ToVoidPointer(ManagedFactoryBase** it)
	{
		return it;
	}

	internal unsafe static ManagedFactoryBase** CopyFactoryRange(ManagedFactoryBase** first, ManagedFactoryBase** last, ManagedFactoryBase** dest)
	{
		uint bytes = (uint)((byte*)last - (byte*)first);
		memmove(dest, first, bytes);
		return (ManagedFactoryBase**)((byte*)dest + bytes);
	}

	internal unsafe static ManagedFactoryBase** LoadFactoryPointer(ManagedFactoryBase*** value)
	{
		return *value;
	}

	internal unsafe static std.ayt* LocateNode(std.avn* a, std.avm* value)
	{
		return mzs((std.ayx*)a, *(std.ayt**)a, value);
	}

	internal unsafe static vi* MovePointer(vi* arg)
	{
		return arg;
	}

	internal unsafe static vi* PassPointer(vi* arg)
	{
		return arg;
	}

	internal unsafe static std.avm* ForwardValue(std.avm* arg)
	{
		return arg;
	}

	internal unsafe static void FreeTreeNode(std.azu* a)
	{
		// The guard owns the node at offset 4 only until ReleaseTreeNode nulls it; after that,
		// this frees nothing.
		void* node = *(void**)((byte*)a + 4);
		if (node != null)
		{
			odrxFree(node);
		}
	}

	/// <summary>
	/// Requests exactly one 32-byte node from the allocator stored at offset 0 of the guard.
	/// </summary>
	internal unsafe static void AllocateTreeNode(std.azu* a)
	{
		*(std.ayt**)((byte*)a + 4) = null;
		*(std.ayt**)((byte*)a + 4) = AllocateTreeNodes(*(std.ayx**)a, 1u);
	}

	internal unsafe static std.ayt* ReleaseTreeNode(std.azu* a)
	{
		// Hands the node to the caller and nulls the guard's slot, so a later FreeTreeNode on this
		// guard does not free it.
		std.ayt* node = *(std.ayt**)((byte*)a + 4);
		*(std.ayt**)((byte*)a + 4) = null;
		return node;
	}

	/// <summary>
	/// Order of use: init, then AllocateTreeNode, then either ReleaseTreeNode to keep the node or
	/// FreeTreeNode to drop it.
	/// </summary>
	internal unsafe static std.azu* InitTreeNodeGuard(std.azu* a, std.ayx* allocator)
	{
		*(std.ayx**)a = allocator;
		*(std.ayt**)((byte*)a + 4) = null;
		return a;
	}

	internal unsafe static void AssignNodePointer(std.ayt** target, std.ayt** source)
	{
		*target = *source;
	}

	internal unsafe static std.ayt* Exchange(std.ayt** value, void** newValue)
	{
		std.ayt* old = *value;
		*value = (std.ayt*)*newValue;
		return old;
	}

	/// <summary>
	/// Copies 16 bytes as two 8-byte halves.
	/// </summary>
	internal unsafe static std.avm* AssignValue(std.avm* a, std.avm* source)
	{
		*(long*)a = *(long*)source;
		*(long*)((byte*)a + 8) = *(long*)((byte*)source + 8);
		return a;
	}

	internal unsafe static void* ToVoidPointer(std.avm* it)
	{
		return it;
	}

	internal unsafe static std.ayt** MoveNodePointer(std.ayt** arg)
	{
		return arg;
	}

	/// <summary>
	/// This and the other placement overloads return the given address; size and tag are not read.
	/// </summary>
	internal unsafe static void* @new(uint size, void* where, hp.__clr_placement_new_t tag)
	{
		return where;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsModuleFlagSet()
	{
		// Reads one byte through kbl; any nonzero value reads as true.
		return *(byte*)kbl != 0;
	}

	internal unsafe static void* @new(uint size, void* where, nb.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void delete(void* p, void* where, nb.__clr_placement_new_t tag)
	{
	}

	internal unsafe static OdPsPlotStyleTable* GetPlotStyleTable(apz* a)
	{
		return *(OdPsPlotStyleTable**)a;
	}

	internal unsafe static OdPsPlotStyleTable* GetPlotStyleTablePointer(apz* a)
	{
		return *(OdPsPlotStyleTable**)a;
	}

	internal unsafe static void* @new(uint size, void* where, rs.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static int CompareStrings(OdString* a, OdString* otherString)
	{
		// Passes a and the result of kcr on the other string to nak and returns nak's int
		// unchanged.
		return nak(a, kcr(otherString));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringsDiffer(OdString* s1, OdString* s2)
	{
		// True whenever nak returns anything other than 0.
		return nak(s1, kcr(s2)) != 0;
	}

	internal unsafe static void StopProgress(OdMgProgressMeter* a)
	{
		// The managed meter's GCHandle sits at offset 4 of the native meter; the same offset is
		// used by MeterProgress and SetProgressLimit.
		GetProgressMeter((bcv*)((byte*)a + 4)).Stop();
	}

	internal unsafe static void MeterProgress(OdMgProgressMeter* a)
	{
		GetProgressMeter((bcv*)((byte*)a + 4)).MeterProgress();
	}

	internal unsafe static void SetProgressLimit(OdMgProgressMeter* a, int max)
	{
		GetProgressMeter((bcv*)((byte*)a + 4)).SetLimit(max);
	}

	[SecuritySafeCritical]
	internal unsafe static ProgressMeter GetProgressMeter(bcv* a)
	{
		// Turns the stored handle value back into a GCHandle; the slot must hold a handle from
		// AllocProgressMeterHandle that has not been freed yet.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		// A handle whose target was never set yields null here.
		return (ProgressMeter)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bcv* SetProgressMeter(bcv* a, ProgressMeter t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		// Replaces the target in place, so the handle value stored in the slot stays the same.
		handle.Target = t;
		return a;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeProgressMeterHandle(bcv* a)
	{
		// After Free the slot is nulled, so the handle cannot be reused through this slot.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		handle.Free();
		*(void**)a = null;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static bcv* AllocProgressMeterHandle(bcv* a)
	{
		// Starts with a null target that SetProgressMeter fills in later; the handle value is
		// stored as a raw pointer in the first slot.
		GCHandle handle = GCHandle.Alloc(null);
		*(void**)a = GCHandle.ToIntPtr(handle).ToPointer();
		return a;
	}

	internal unsafe static void* @new(uint size, void* where, qs.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static OdRxObject* GetObject(OdRxObjectPtr* a)
	{
		return *(OdRxObject**)a;
	}

	[SecuritySafeCritical]
	internal unsafe static DisposableWrapper GetDisposableWrapper(agp* a)
	{
		// Same handle lookup as GetProgressMeter, with the target cast to DisposableWrapper.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		return (DisposableWrapper)handle.Target;
	}

	internal unsafe static ManagedFactoryBase* GetFactory(aeu* a)
	{
		return *(ManagedFactoryBase**)a;
	}

	internal unsafe static void* @new(uint size, void* where, hb.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void delete(void* p, void* where, hb.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void DestroyNonCopyable(OdNonCopyable* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringEquals(OdString* s1, sbyte* s2)
	{
		// True only when nak returns 0.
		return nak(s1, s2) == 0;
	}

	internal unsafe static void ReleaseObject(OdRxSystemServices* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void FreeSystemServicesObject(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static OdGePoint3d* MinPoint(OdGeExtents3d* a)
	{
		return (OdGePoint3d*)a;
	}

	internal unsafe static OdGePoint3d* MaxPoint(OdGeExtents3d* a)
	{
		// The maximum point follows the minimum point's three doubles, which take 24 bytes.
		return (OdGePoint3d*)((byte*)a + 24);
	}

	internal unsafe static void IgnoreWarning(ExHostAppServices* a, sbyte* warnVisGroup, OdString* message)
	{
	}

	internal unsafe static void DisableOutput(ExHostAppServices* a, [MarshalAs(UnmanagedType.U1)] bool disable)
	{
		*(bool*)((byte*)a + 396) = disable;
	}

	/// <summary>
	/// The argument is not read; each culling type returns its own fixed kind.
	/// </summary>
	internal unsafe static OdGsCullingPrimitive.PrimitiveType GetBBoxPrimitiveType(OdGsCullingBBox* a)
	{
		return OdGsCullingPrimitive.PrimitiveType.kPrimBBox;
	}

	internal unsafe static OdGsCullingPrimitive.PrimitiveType GetBSpherePrimitiveType(OdGsCullingBSphere* a)
	{
		return OdGsCullingPrimitive.PrimitiveType.kPrimBSphere;
	}

	internal unsafe static void DestroySphere(OdGeSphere* a)
	{
		// Casts the sphere to OdGeEntity3d and passes it to yuc; DestroyBoundBlock does the same.
		yuc((OdGeEntity3d*)a);
	}

	internal unsafe static OdGsCullingPrimitive.PrimitiveType GetOBBoxPrimitiveType(OdGsCullingOBBox* a)
	{
		return OdGsCullingPrimitive.PrimitiveType.kPrimOBBox;
	}

	internal unsafe static void DestroyBoundBlock(OdGeBoundBlock3d* a)
	{
		yuc((OdGeEntity3d*)a);
	}

	internal unsafe static void TraceDebugString(ushort* debugString)
	{
	}

	internal unsafe static void RegisterExitHandler()
	{
		// Registers nck through _atexit_m.
		_atexit_m((delegate*<void>)&nck);
	}

	internal unsafe static ExHostAppServices* GetHostAppServices(ben* a)
	{
		return *(ExHostAppServices**)a;
	}

	internal unsafe static int GetHostAppServicesRefCount(beo* a)
	{
		// The reference counter is at offset 408 of the host services object, which is also used
		// by AddRefHostAppServices.
		return xre((OdRefCounter*)((byte*)a + 408));
	}

	internal unsafe static void AddRefHostAppServices(beo* a)
	{
		xrf((OdRefCounter*)((byte*)a + 408));
	}

	internal unsafe static int GetSystemServicesRefCount(bep* a)
	{
		// The reference counter is at offset 8 of the system services object.
		return xre((OdRefCounter*)((byte*)a + 8));
	}

	internal unsafe static void AddRefSystemServices(bep* a)
	{
		xrf((OdRefCounter*)((byte*)a + 8));
	}

	internal unsafe static RxSystemServicesImpl* GetSystemServices(beq* a)
	{
		return *(RxSystemServicesImpl**)a;
	}

	internal unsafe static RxSystemServicesImpl* GetSystemServicesPointer(beq* a)
	{
		return *(RxSystemServicesImpl**)a;
	}

	internal unsafe static beq* AssignSystemServices(beq* a, RxSystemServicesImpl* pObject)
	{
		// Hands the slot and the new object to ndu; the overload below first reads the object out
		// of another slot.
		ndu(a, pObject);
		return a;
	}

	internal unsafe static beq* AssignSystemServices(beq* a, beq* pObject)
	{
		ndu(a, *(RxSystemServicesImpl**)pObject);
		return a;
	}

	internal unsafe static beq* InitSystemServices(beq* a)
	{
		*(RxSystemServicesImpl**)a = null;
		return a;
	}

	internal unsafe static OdGsSimpleParam* GetSimpleParam(any* a)
	{
		return *(OdGsSimpleParam**)a;
	}

	internal unsafe static void ReleaseDashBuffer(bfw* a)
	{
		// The buffer header starts 16 bytes before the dash data pointer, so ndo gets the header
		// rather than the data.
		ndo((bfw.Buffer*)(*(byte**)a - 16));
	}

	internal unsafe static xu* CopyArray(xu* a, xu* source)
	{
		// Shares the source's element storage: only the data pointer is copied, and the header 16
		// bytes before it is passed to xrf.
		byte* data = *(byte**)source;
		*(byte**)a = data;
		xrf((OdRefCounter*)(data - 16));
		return a;
	}

	internal unsafe static OdModelerGeometryCreator* GetGeometryCreator(avj* a)
	{
		return *(OdModelerGeometryCreator**)a;
	}

	internal unsafe static OdRxDictionary* GetDictionary(yd* a)
	{
		return *(OdRxDictionary**)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSameObject(vi* a, void* pObject)
	{
		return *(void**)a == pObject;
	}

	internal unsafe static OdRxClass* GetRxClass(wb* a)
	{
		return *(OdRxClass**)a;
	}

	internal unsafe static wb* InitRxClassPointer(wb* a, OdRxObjectPtr* pObject)
	{
		*(OdRxClass**)a = null;
		neg(a, *(OdRxObject**)pObject);
		return a;
	}

	internal unsafe static void AddRefBuffer(bfw.Buffer* a)
	{
		xrf((OdRefCounter*)a);
	}

	internal unsafe static OdGiDgLinetypeDash* GetBufferData(bfw.Buffer* a)
	{
		// The element data starts right after the 16-byte header.
		return (OdGiDgLinetypeDash*)((byte*)a + 16);
	}

	internal unsafe static RxSystemServicesImpl* GetSystemServicesObject(beq* a)
	{
		return *(RxSystemServicesImpl**)a;
	}

	internal unsafe static bfw.Buffer* GetBuffer(bfw* a)
	{
		// The inverse of GetBufferData: steps back 16 bytes from the data pointer to the header.
		return (bfw.Buffer*)(*(byte**)a - 16);
	}

	internal unsafe static OdGiDgLinetypeDash* GetDashData(bfw* a)
	{
		return *(OdGiDgLinetypeDash**)a;
	}

	internal unsafe static void DestroyDashes(OdGiDgLinetypeDash* objects, uint numObjects)
	{
	}

	internal unsafe static void DestroyDash(OdGiDgLinetypeDash* pObject)
	{
	}

	internal unsafe static ben* AttachHostAppServices(ben* a, ExHostAppServices* pObject, OdRxObjMod mode)
	{
		*(ExHostAppServices**)a = pObject;
		return a;
	}

	internal unsafe static void FreeHostAppServicesObject(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void FreeSystemServicesImplObject(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static beq* InitSystemServices(beq* a, RxSystemServicesImpl* pObject, OdRxObjMod mode)
	{
		*(RxSystemServicesImpl**)a = pObject;
		return a;
	}

	internal unsafe static OdGiDgLinetypeItem* CopyLinetypeItem(OdGiDgLinetypeItem* a, OdGiDgLinetypeItem* source)
	{
		*(int*)a = *(int*)source;
		*(double*)((byte*)a + 8) = *(double*)((byte*)source + 8);
		*(double*)((byte*)a + 16) = *(double*)((byte*)source + 16);
		*(int*)((byte*)a + 24) = *(int*)((byte*)source + 24);
		*(double*)((byte*)a + 32) = *(double*)((byte*)source + 32);
		// The dash array at offset 40 is shared, not duplicated: the pointer is copied and its
		// header, 16 bytes below, is passed to xrf.
		byte* dashes = *(byte**)((byte*)source + 40);
		*(byte**)((byte*)a + 40) = dashes;
		xrf((OdRefCounter*)(dashes - 16));
		return a;
	}

	internal unsafe static bfw* CopyDashArray(bfw* a, bfw* source)
	{
		// Same sharing rule as CopyArray: pointer copy, then xrf on the header 16 bytes before the
		// data.
		byte* data = *(byte**)source;
		*(byte**)a = data;
		xrf((OdRefCounter*)(data - 16));
		return a;
	}

	internal unsafe static void ReleaseObject(bep* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void ReleaseObject(RxSystemServicesImpl* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void DestroyHostAppServices(beo* a)
	{
		nfa((ExHostAppServices*)a);
	}

	internal unsafe static void FreeHostAppServicesImpl(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void FreeSystemServicesImplWrapper(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void* @new(uint size, void* where, cc.__clr_placement_new_t tag)
	{
		return where;
	}

	internal unsafe static void CopyStreamRange(OdMgStreamBuf* a, OdStreamBuf* pDestination, ulong sourceStart, ulong sourceEnd)
	{
	}

	internal unsafe static uint GetShareMode(OdMgStreamBuf* a)
	{
		// The managed StreamBuf's GCHandle sits at offset 4 of the native stream buffer.
		return GetStreamBuf((bir*)((byte*)a + 4)).ShareMode;
	}

	internal unsafe static OdMgStreamBuf* GetManagedStreamBuf(bip* a)
	{
		return *(OdMgStreamBuf**)a;
	}

	internal unsafe static int GetStreamBufRefCount(biq* a)
	{
		// The reference counter is at offset 8 of this stream buffer wrapper.
		return xre((OdRefCounter*)((byte*)a + 8));
	}

	internal unsafe static void AddRefStreamBuf(biq* a)
	{
		xrf((OdRefCounter*)((byte*)a + 8));
	}

	[SecuritySafeCritical]
	internal unsafe static StreamBuf GetStreamBuf(bir* a)
	{
		// Turns the stored handle value back into a GCHandle and casts its target to StreamBuf.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		return (StreamBuf)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static bir* SetStreamBuf(bir* a, StreamBuf t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		handle.Target = t;
		return a;
	}

	internal unsafe static OdMemoryStream* GetMemoryStream(axm* a)
	{
		return *(OdMemoryStream**)a;
	}

	internal unsafe static OdStreamBuf* GetStreamBufPointer(vw* a)
	{
		return *(OdStreamBuf**)a;
	}

	internal unsafe static bip* AttachManagedStreamBuf(bip* a, OdMgStreamBuf* pObject, OdRxObjMod mode)
	{
		*(OdMgStreamBuf**)a = pObject;
		return a;
	}

	internal unsafe static void FreeManagedStreamBufObject(void* p)
	{
		odrxFree(p);
	}

	internal unsafe static void ReleaseObject(OdStreamBuf* a)
	{
		xri((OdRxObject*)a);
	}

	internal unsafe static void FreeStreamBufObject(void* p)
	{
		odrxFree(p);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStreamBufHandle(bir* a)
	{
		// Frees the handle and nulls the slot, as FreeProgressMeterHandle does.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
		handle.Free();
		*(void**)a = null;
	}
}
