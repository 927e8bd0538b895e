/*
 * Unsafe helpers let managed code work directly on the memory of native Teigha objects.
 * Smart-pointer slots, ref-counted arrays, strings, colors, geometry values, dates and grip data
 * are read and written at fixed byte offsets, and other work goes to native entry points such as
 * kcr, kcq, xqe, xre and xrf. A ref-counted array keeps its element pointer in its first word, and
 * a 16-byte header starting with the counter sits just before the elements. Managed Module and
 * DynamicLinker objects are tied to native wrappers through GCHandles in za and yw slots; each
 * slot must be allocated, set, read and freed in that order.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Xml.Serialization;
using Teigha.Runtime;

internal partial class Module1
{
	internal static unsafe void* @new(uint size, void* _Where, jp.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	/// <summary>
	/// Returns self after the copy so that assignments can be chained.
	/// </summary>
	[SpecialName]
	internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// Clears the word at offset 4 before copying the first word from _Right. IteratorBaseCopy
	/// copies only the first word and leaves offset 4 as it was.
	/// </summary>
	[SpecialName]
	internal static unsafe std._Iterator_base12* IteratorBaseAssign(std._Iterator_base12* self, std._Iterator_base12* _Right)
	{
		*(int*)((IntPtr)((void*)self) + 4) = 0;
		*(int*)((IntPtr)((void*)self)) = *(int*)_Right;
		return self;
	}

	internal static unsafe std._Iterator_base12* IteratorBaseCopy(std._Iterator_base12* self, std._Iterator_base12* _Right)
	{
		*(int*)((IntPtr)((void*)self)) = *(int*)_Right;
		return self;
	}

	/// <summary>
	/// Hands the uninitialized string to xqf and returns the same pointer, so the string can be
	/// built and used in one expression.
	/// </summary>
	internal static unsafe OdString* StringInit(OdString* self)
	{
		xqf(self);
		return self;
	}

	/// <summary>
	/// The pointer from kcr is read as UTF-16 chars. The reactor callbacks below build managed
	/// strings from it with new string(char*), which stops at the first zero char.
	/// </summary>
	internal static unsafe char* StringChars(OdString* self)
	{
		return (char*)kcr(self);
	}

	/// <summary>
	/// The first word of an OdString is its data pointer, and it is returned as is.
	/// </summary>
	internal static unsafe OdStringData* StringData(OdString* self)
	{
		return *(OdStringData**)self;
	}

	/// <summary>
	/// Stores pSource in the first word as given, with no count change. Assign, by contrast, goes
	/// through kmm.
	/// </summary>
	internal static unsafe OdBaseObjectPtr* BaseObjectPtrInit(OdBaseObjectPtr* self, OdRxObject* pSource)
	{
		*(OdRxObject**)self = pSource;
		return self;
	}

	/// <summary>
	/// Reads the held pointer without touching any reference count.
	/// </summary>
	internal static unsafe OdRxObject* Get(OdRxObjectPtr* self)
	{
		return *(OdRxObject**)self;
	}

	/// <summary>
	/// Copies the whole 64-bit handle value in one write.
	/// </summary>
	[SpecialName]
	internal static unsafe OdDbHandle* HandleAssign(OdDbHandle* self, OdDbHandle* value)
	{
		*(long*)self = *(long*)value;
		return self;
	}

	/// <summary>
	/// Zeroes the first word, so Get on this id returns a null stub pointer.
	/// </summary>
	internal static unsafe OdDbObjectId* ObjectIdInit(OdDbObjectId* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe OdDbObjectId* ObjectIdInit(OdDbObjectId* self, OdDbStub* objectId)
	{
		*(OdDbStub**)self = objectId;
		return self;
	}

	/// <summary>
	/// Copies only the first 32-bit word.
	/// </summary>
	[SpecialName]
	internal static unsafe OdDbObjectId* ObjectIdAssign(OdDbObjectId* self, OdDbObjectId* objectId)
	{
		*(int*)self = *(int*)objectId;
		return self;
	}

	[SpecialName]
	internal static unsafe OdCmEntityColor* EntityColorAssign(OdCmEntityColor* self, OdCmEntityColor* color)
	{
		*(int*)self = *(int*)color;
		return self;
	}

	/// <summary>
	/// Reads the 16-bit fields of the Windows SYSTEMTIME layout: year at 0, month at 2, day at 6,
	/// hour at 8, minute at 10, second at 12 and millisecond at 14; offset 4 is not read.
	/// Out-of-range fields make the DateTime constructor throw ArgumentOutOfRangeException. The
	/// result has DateTimeKind.Unspecified.
	/// </summary>
	internal static unsafe DateTime SystemTimeToSystemDate(_SYSTEMTIME* time)
	{
		int millisecond = *(ushort*)((IntPtr)((void*)time) + 14);
		int second = *(ushort*)((IntPtr)((void*)time) + 12);
		int minute = *(ushort*)((IntPtr)((void*)time) + 10);
		int hour = *(ushort*)((IntPtr)((void*)time) + 8);
		int day = *(ushort*)((IntPtr)((void*)time) + 6);
		int year = *(ushort*)time;
		int month = *(ushort*)((IntPtr)((void*)time) + 2);
		DateTime result = new DateTime(year, month, day, hour, minute, second, millisecond);
		return result;
	}

	/// <summary>
	/// Treats the value from xqq as a millisecond count and splits it into hours, minutes, seconds
	/// and milliseconds; xqp supplies the day count. Example: 3,723,456 gives hours 1, minutes
	/// (3,723,456 − 3,600,000) / 60,000 = 2, seconds (3,723,456 − 3,720,000) / 1000 = 3 and 456 ms.
	/// The minute and second terms first subtract whole hours and whole minutes, so each stays
	/// below 60.
	/// </summary>
	internal static unsafe TimeSpan OdDbDateToTimeSpan(OdDbDate* input)
	{
		int milliseconds = (int)xqq((OdTimeStamp*)input);
		int hours = milliseconds / 3600000;
		TimeSpan result = new TimeSpan((int)xqp((OdTimeStamp*)input), hours, (milliseconds - hours * 3600000) / 60000, (milliseconds - milliseconds / 60000 * 60000) / 1000, milliseconds - milliseconds / 1000 * 1000);
		return result;
	}

	/// <summary>
	/// Writes the same offsets that SystemTimeToSystemDate reads and leaves offset 4 untouched.
	/// Each field is cut to 16 bits, which holds every value a DateTime can produce.
	/// </summary>
	internal static unsafe void SystemDateToSystemTime(DateTime input, _SYSTEMTIME* time)
	{
		*(short*)time = (short)input.Year;
		*(short*)((IntPtr)((void*)time) + 2) = (short)input.Month;
		*(short*)((IntPtr)((void*)time) + 6) = (short)input.Day;
		*(short*)((IntPtr)((void*)time) + 8) = (short)input.Hour;
		*(short*)((IntPtr)((void*)time) + 10) = (short)input.Minute;
		*(short*)((IntPtr)((void*)time) + 12) = (short)input.Second;
		*(short*)((IntPtr)((void*)time) + 14) = (short)input.Millisecond;
	}

	/// <summary>
	/// Sets the date before the time: xqj takes month, day and year in that order, and xqk takes
	/// hour, minute, second and millisecond.
	/// </summary>
	internal static unsafe void SystemDateToOdDbDate(DateTime input, OdDbDate* time)
	{
		xqj((OdTimeStamp*)time, (short)input.Month, (short)input.Day, (short)input.Year);
		xqk((OdTimeStamp*)time, (short)input.Hour, (short)input.Minute, (short)input.Second, (short)input.Millisecond);
	}

	internal static unsafe OdResBuf* Get(vv* self)
	{
		return *(OdResBuf**)self;
	}

	/// <summary>
	/// Hands the copy to xqh on the OdError base and returns self for chaining.
	/// </summary>
	[SpecialName]
	internal static unsafe OdError_InvalidIndex* InvalidIndexErrorAssign(OdError_InvalidIndex* self, OdError_InvalidIndex* source)
	{
		xqh((OdError*)self, (OdError*)source);
		return self;
	}

	internal static unsafe void* @new(uint size, void* _Where, dd.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// The test is strict, so x equal to tol is not positive. With tol 0.001, x 0.001 gives false
	/// and x 0.0011 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OdPositive(double x, double tol)
	{
		return (byte)((x > tol) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OdNegative(double x, double tol)
	{
		return (byte)((x < -tol) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Returns true only when x is neither above tol nor below −tol, that is −tol ≤ x ≤ tol. A NaN
	/// x fails both comparisons and so counts as zero. With a negative tol such as −1, every number
	/// is either above −1 or below 1, so only NaN counts as zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OdZero(double x, double tol)
	{
		if ((byte)((x > tol) ? 1 : 0) == 0)
		{
			if ((byte)((x < -tol) ? 1 : 0) == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Tests the difference with OdZero, so argument order does not matter. OdEqual(1.0, 1.05, 0.1)
	/// tests −0.05 and returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OdEqual(double x, double y, double tol)
	{
		return OdZero(x - y, tol);
	}

	/// <summary>
	/// x must fall below y by more than tol. OdLess(1.0, 1.05, 0.1) is false because 1.0 is not
	/// below 0.95, so values within tolerance are neither less nor greater.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OdLess(double x, double y, double tol)
	{
		return (byte)((x < y - tol) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OdGreater(double x, double y, double tol)
	{
		return (byte)((x > y + tol) ? 1 : 0) != 0;
	}

	internal static unsafe ushort StringCharAt(OdString* self, int charIndex)
	{
		return kdk(self, charIndex);
	}

	/// <summary>
	/// Passes the inserted text to kdm as the raw char pointer from kcr, not as an OdString, and
	/// returns kdm's integer result unchanged.
	/// </summary>
	internal static unsafe int StringInsert(OdString* self, int insertIndex, OdString* insertString)
	{
		return kdm(self, insertIndex, kcr(insertString));
	}

	internal static unsafe void* @new(uint size, void* _Where, ib.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe OdRxObject* Arrow(OdRxObjectPtr* self)
	{
		return *(OdRxObject**)self;
	}

	/// <summary>
	/// Each Free…Memory helper passes the block straight to odrxFree; they differ only in the type
	/// they are paired with.
	/// </summary>
	internal static unsafe void FreeRxObjectMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void FreeRxObjectPtrMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe OdRxObject* Identity(OdRxObject* self)
	{
		return self;
	}

	/// <summary>
	/// The type tag of the variant is the int at offset 8.
	/// </summary>
	internal static unsafe int VariantType(OdVariant* self)
	{
		return *(int*)((IntPtr)((void*)self) + 8);
	}

	/// <summary>
	/// The two arrays share one buffer. self takes the element pointer of source, and the header 16
	/// bytes before the elements goes to xrf, the same call the AddRef helpers make. The overloads
	/// for yg, yh and yi repeat these steps.
	/// </summary>
	[SpecialName]
	internal static unsafe yf* ArrayAssign(yf* self, yf* source)
	{
		byte* data = *(byte**)source;
		*(byte**)self = data;
		xrf((OdRefCounter*)(data - 16));
		return self;
	}

	[SpecialName]
	internal static unsafe yg* ArrayAssign(yg* self, yg* source)
	{
		byte* data = *(byte**)source;
		*(byte**)self = data;
		xrf((OdRefCounter*)(data - 16));
		return self;
	}

	[SpecialName]
	internal static unsafe yh* ArrayAssign(yh* self, yh* source)
	{
		byte* data = *(byte**)source;
		*(byte**)self = data;
		xrf((OdRefCounter*)(data - 16));
		return self;
	}

	[SpecialName]
	internal static unsafe yi* ArrayAssign(yi* self, yi* source)
	{
		byte* data = *(byte**)source;
		*(byte**)self = data;
		xrf((OdRefCounter*)(data - 16));
		return self;
	}

	/// <summary>
	/// The counter of a yj is at offset 32 and is read with xre; AddRef passes the same address to
	/// xrf. The yv, yz and zv helpers follow this pattern with offsets 12, 8 and 72.
	/// </summary>
	internal static unsafe int RefCount(yj* self)
	{
		return xre((OdRefCounter*)((IntPtr)((void*)self) + 32));
	}

	internal static unsafe void AddRef(yj* self)
	{
		xrf((OdRefCounter*)((IntPtr)((void*)self) + 32));
	}

	internal static unsafe OdRxVariant* Get(yk* self)
	{
		return *(OdRxVariant**)self;
	}

	internal static unsafe OdRxDictionaryIterator* Get(yl* self)
	{
		return *(OdRxDictionaryIterator**)self;
	}

	/// <summary>
	/// For a buffer header, the counter sits at offset 0 of the header itself.
	/// </summary>
	internal static unsafe void AddRef(yi.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	internal static unsafe void AddRef(yh.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	internal static unsafe void AddRef(yg.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	internal static unsafe void AddRef(yf.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	/// <summary>
	/// Steps back 16 bytes from the element pointer to reach the header. BufferData goes the other
	/// way and adds 16.
	/// </summary>
	internal static unsafe yf.Buffer* ArrayBuffer(yf* self)
	{
		return (yf.Buffer*)(*(byte**)self - 16);
	}

	internal static unsafe ulong* ArrayData(yf* self)
	{
		return *(ulong**)self;
	}

	internal static unsafe yg.Buffer* ArrayBuffer(yg* self)
	{
		return (yg.Buffer*)(*(byte**)self - 16);
	}

	internal static unsafe double* ArrayData(yg* self)
	{
		return *(double**)self;
	}

	internal static unsafe yh.Buffer* ArrayBuffer(yh* self)
	{
		return (yh.Buffer*)(*(byte**)self - 16);
	}

	internal static unsafe OdRxObjectPtr* ArrayData(yh* self)
	{
		return *(OdRxObjectPtr**)self;
	}

	internal static unsafe yi.Buffer* ArrayBuffer(yi* self)
	{
		return (yi.Buffer*)(*(byte**)self - 16);
	}

	internal static unsafe OdString* ArrayData(yi* self)
	{
		return *(OdString**)self;
	}

	internal static unsafe OdRxDictionary* Get(yd* self)
	{
		return *(OdRxDictionary**)self;
	}

	internal static unsafe void FreeDictionaryMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// Stores pObject in the slot directly, without calling xrf or kmm.
	/// </summary>
	internal static unsafe yk* Attach(yk* self, OdRxVariant* pObject, OdRxObjMod mode)
	{
		*(OdRxVariant**)self = pObject;
		return self;
	}

	internal static unsafe void FreeVariantMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void* @new(uint size, void* _Where, qg.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint size, void* _Where, gk.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// The za slot with the GCHandle sits at offset 4 of the native wrapper, and the Handle of the
	/// managed Module is returned as a raw pointer. ModuleUnload, ModuleInitialize and
	/// ModuleUninitialize reach the same Module the same way, so each needs the handle allocated
	/// and set first.
	/// </summary>
	internal static unsafe void* ModuleHandle(OdMgRxModule* self)
	{
		IntPtr handle = GetModule((za*)((IntPtr)((void*)self) + 4)).Handle;
		return handle.ToPointer();
	}

	internal static unsafe void ModuleUnload(OdMgRxModule* self)
	{
		GetModule((za*)((IntPtr)((void*)self) + 4)).Unload();
	}

	internal static unsafe void ModuleInitialize(OdMgRxModule* self)
	{
		GetModule((za*)((IntPtr)((void*)self) + 4)).Initialize();
	}

	internal static unsafe void ModuleUninitialize(OdMgRxModule* self)
	{
		GetModule((za*)((IntPtr)((void*)self) + 4)).Uninitialize();
	}

	/// <summary>
	/// Turns the native module name into a managed string and raises it as an event on the
	/// DynamicLinker whose GCHandle sits at offset 8 of the reactor. The load-aborted and unloaded
	/// callbacks differ only in the event they fire.
	/// </summary>
	internal static unsafe void ReactorModuleLoading(OdMgDynamicLinkerReactor* self, OdString* moduleName)
	{
		char* name = (char*)kcr(moduleName);
		GetDynamicLinker((yw*)((IntPtr)((void*)self) + 8)).FireModuleLoading(new DynamicLinkerEventArgs(new string(name)));
	}

	internal static unsafe void ReactorModuleLoadAborted(OdMgDynamicLinkerReactor* self, OdString* moduleName)
	{
		char* name = (char*)kcr(moduleName);
		GetDynamicLinker((yw*)((IntPtr)((void*)self) + 8)).FireModuleLoadAborted(new DynamicLinkerEventArgs(new string(name)));
	}

	internal static unsafe void ReactorModuleUnloaded(OdMgDynamicLinkerReactor* self, OdString* moduleName)
	{
		char* name = (char*)kcr(moduleName);
		GetDynamicLinker((yw*)((IntPtr)((void*)self) + 8)).FireModuleUnloaded(new DynamicLinkerEventArgs(new string(name)));
	}

	/// <summary>
	/// Passes the reactor to xri as an OdRxObject.
	/// </summary>
	internal static unsafe void ReleaseObject(OdRxDLinkerReactor* self)
	{
		xri((OdRxObject*)self);
	}

	/// <summary>
	/// Hands the header, 16 bytes before the elements, to kgv.
	/// </summary>
	internal static unsafe void ArrayRelease(yi* self)
	{
		kgv((yi.Buffer*)(*(byte**)self - 16));
	}

	/// <summary>
	/// kgw gets the index and kgx gets the array before the address is formed. Each OdString
	/// element takes 4 bytes, so index 3 lies 12 bytes past the element pointer.
	/// </summary>
	internal static unsafe OdString* ArrayAt(yi* self, uint index)
	{
		kgw(self, index);
		kgx(self);
		return (OdString*)(*(byte**)self + index * 4u);
	}

	/// <summary>
	/// Hands over the stored pointer and zeroes the slot. The caller then holds the only copy, and
	/// a later Get on this slot returns null.
	/// </summary>
	internal static unsafe OdMgDynamicLinkerReactor* Detach(yu* self)
	{
		OdMgDynamicLinkerReactor* result = *(OdMgDynamicLinkerReactor**)self;
		*(int*)self = 0;
		return result;
	}

	internal static unsafe int RefCount(yv* self)
	{
		return xre((OdRefCounter*)((IntPtr)((void*)self) + 12));
	}

	internal static unsafe void AddRef(yv* self)
	{
		xrf((OdRefCounter*)((IntPtr)((void*)self) + 12));
	}

	/// <summary>
	/// The first 32-bit word of the yw slot is the IntPtr of a GCHandle. Casting it back and
	/// reading Target gives the DynamicLinker, or null if none has been set. Casting a zero IntPtr,
	/// as FreeDynamicLinkerHandle leaves it, throws InvalidOperationException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DynamicLinker GetDynamicLinker(yw* self)
	{
		IntPtr handlePtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePtr;
		return (DynamicLinker)handle.Target;
	}

	/// <summary>
	/// Replaces the target of the handle in place; the handle, and so the value in the slot, stays
	/// the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe yw* SetDynamicLinker(yw* self, DynamicLinker t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Target = t;
		return self;
	}

	/// <summary>
	/// Frees the GCHandle so the DynamicLinker can be collected, then zeroes the slot. A later Get
	/// or Set then throws instead of reaching a freed handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeDynamicLinkerHandle(yw* self)
	{
		IntPtr handlePtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores it in the slot. GetDynamicLinker
	/// returns null until SetDynamicLinker has run.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe yw* AllocDynamicLinkerHandle(yw* self)
	{
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = handlePtr.ToPointer();
		return self;
	}

	internal static unsafe OdMgRxModule* Get(yx* self)
	{
		return *(OdMgRxModule**)self;
	}

	internal static unsafe int RefCount(yz* self)
	{
		return xre((OdRefCounter*)((IntPtr)((void*)self) + 8));
	}

	internal static unsafe void AddRef(yz* self)
	{
		xrf((OdRefCounter*)((IntPtr)((void*)self) + 8));
	}

	/// <summary>
	/// Uses the same handle scheme as GetDynamicLinker, here for the Module held by a za slot.
	/// SetModule, FreeModuleHandle and AllocModuleHandle mirror their DynamicLinker counterparts.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Module GetModule(za* self)
	{
		IntPtr handlePtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePtr;
		return (Module)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe za* SetModule(za* self, Module t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Target = t;
		return self;
	}

	internal static unsafe OdRxModule* Get(vi* self)
	{
		return *(OdRxModule**)self;
	}

	internal static unsafe void InvalidIndexErrorDestroy(OdError_InvalidIndex* self)
	{
		xsj((OdError*)self);
	}

	internal static unsafe OdString* BufferData(yi.Buffer* self)
	{
		return (OdString*)((IntPtr)((void*)self) + 16);
	}

	/// <summary>
	/// Returns true when xre reports more than one holder on the header counter; a count of exactly
	/// 1 means this array is the only user.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArrayIsShared(yi* self)
	{
		return (byte)((xre((OdRefCounter*)(*(byte**)self - 16)) > 1) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Destroys from the last element back to the first. With numObjects 3, xqe runs on elements 2,
	/// 1 and 0, at byte offsets 8, 4 and 0. A count of zero returns at once, before any pointer
	/// arithmetic.
	/// </summary>
	internal static unsafe void StringDestroyRange(OdString* objects, uint numObjects)
	{
		if (numObjects == 0)
		{
			return;
		}
		OdString* current = (OdString*)((IntPtr)((void*)objects) + (int)(numObjects * 4u));
		do
		{
			numObjects--;
			current = (OdString*)((IntPtr)((void*)current) - 4);
			xqe(current);
		}
		while (numObjects != 0);
	}

	/// <summary>
	/// The OdString element traits return false here, while PodUseRealloc returns true for the
	/// plain element types.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringUseRealloc()
	{
		return false;
	}

	internal static unsafe void StringDestroy(OdString* pObject)
	{
		xqe(pObject);
	}

	/// <summary>
	/// The byte distance between destination and source is worked out once. Each step then moves
	/// pSource on by 4 and reaches the matching destination slot by adding that distance, and kcq
	/// builds each element in ascending order. StringArrayCopy and StringMoveConstructRange walk
	/// the range the same way, with the same kcq call.
	/// </summary>
	internal static unsafe void StringCopyConstructRange(OdString* pDestination, OdString* pSource, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		long offset = (byte*)pDestination - (byte*)pSource;
		do
		{
			numElements--;
			kcq((OdString*)((byte*)pSource + offset), pSource);
			pSource = (OdString*)((IntPtr)((void*)pSource) + 4);
		}
		while (numElements != 0);
	}

	/// <summary>
	/// xqe always runs. The memory is released with a 4-byte delete only when bit 0 of flags is
	/// set, and self is returned either way.
	/// </summary>
	internal static unsafe void* StringDelete(OdString* self, uint flags)
	{
		xqe(self);
		if ((flags & 1) != 0)
		{
			delete((void*)self, 4u);
		}
		return self;
	}

	internal static unsafe void StringCopyElement(OdString* pElement, OdString* value)
	{
		kcq(pElement, value);
	}

	internal static unsafe void StringArrayCopy(yi* self, OdString* dest, OdString* source, uint len)
	{
		OdString* current = source;
		uint remaining = len;
		if (len == 0)
		{
			return;
		}
		long offset = (byte*)dest - (byte*)source;
		do
		{
			remaining--;
			kcq((OdString*)((byte*)current + offset), current);
			current = (OdString*)((IntPtr)((void*)current) + 4);
		}
		while (remaining != 0);
	}

	internal static unsafe OdString* Identity(OdString* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void StringMoveConstructRange(OdString* pDestination, OdString* pSource, uint numElements)
	{
		if (numElements == 0)
		{
			return;
		}
		long offset = (byte*)pDestination - (byte*)pSource;
		do
		{
			numElements--;
			kcq((OdString*)((byte*)pSource + offset), pSource);
			pSource = (OdString*)((IntPtr)((void*)pSource) + 4);
		}
		while (numElements != 0);
	}

	/// <summary>
	/// Like the other Attach overloads, stores the pointer as given.
	/// </summary>
	internal static unsafe yu* Attach(yu* self, OdMgDynamicLinkerReactor* pObject, OdRxObjMod mode)
	{
		*(OdMgDynamicLinkerReactor**)self = pObject;
		return self;
	}

	internal static unsafe void FreeLinkerReactorMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe yx* Attach(yx* self, OdMgRxModule* pObject, OdRxObjMod mode)
	{
		*(OdMgRxModule**)self = pObject;
		return self;
	}

	internal static unsafe void FreeModuleWrapperMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void StringMoveElement(OdString* pElement, OdString* value)
	{
		kcq(pElement, value);
	}

	internal static unsafe OdRxModule* Identity(OdRxModule* self)
	{
		return self;
	}

	internal static unsafe void ReleaseObject(OdRxModule* self)
	{
		xri((OdRxObject*)self);
	}

	internal static unsafe void FreeModuleMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void FreeModuleObjectMemory(void* p)
	{
		odrxFree(p);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeModuleHandle(za* self)
	{
		IntPtr handlePtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)handlePtr;
		handle.Free();
		*(int*)self = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe za* AllocModuleHandle(za* self)
	{
		IntPtr handlePtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = handlePtr.ToPointer();
		return self;
	}

	internal static unsafe void* @new(uint size, void* _Where, ds.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint size, void* _Where, hg.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void* @new(uint size, void* _Where, mm.__clr_placement_new_t placement)
	{
		return _Where;
	}

	/// <summary>
	/// Empty, since placement new allocated nothing to release.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* where, mm.__clr_placement_new_t placement)
	{
	}

	internal static unsafe OdBaseObjectPtr* BaseObjectPtrInit(OdBaseObjectPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Returns self without copying anything from source.
	/// </summary>
	[SpecialName]
	internal static unsafe std.zl* Assign(std.zl* self, std.zl* source)
	{
		return self;
	}

	/// <summary>
	/// x, y and z are the doubles at offsets 0, 8 and 16; every point and vector Init below uses
	/// that order.
	/// </summary>
	internal static unsafe OdGePoint3d* Point3dInit(OdGePoint3d* self)
	{
		*(double*)self = 0.0;
		*(double*)((IntPtr)((void*)self) + 8) = 0.0;
		*(double*)((IntPtr)((void*)self) + 16) = 0.0;
		return self;
	}

	/// <summary>
	/// The grip point is held inline at offset 8 and returned by address. The alternate base point
	/// at offset 32 is a stored pointer and is read through. The bit flags are the uint at offset
	/// 60, and the first two words hold the app data and the class pointer.
	/// </summary>
	internal static unsafe OdGePoint3d* GripPoint(OdDbGripData* self)
	{
		return (OdGePoint3d*)((IntPtr)((void*)self) + 8);
	}

	internal static unsafe void* GripAppData(OdDbGripData* self)
	{
		return *(void**)self;
	}

	internal static unsafe OdRxClass* GripDataClass(OdDbGripData* self)
	{
		return *(OdRxClass**)((IntPtr)((void*)self) + 4);
	}

	internal static unsafe OdGePoint3d* GripAlternateBasePoint(OdDbGripData* self)
	{
		return *(OdGePoint3d**)((IntPtr)((void*)self) + 32);
	}

	internal static unsafe uint GripBitFlags(OdDbGripData* self)
	{
		return *(uint*)((IntPtr)((void*)self) + 60);
	}

	/// <summary>
	/// Writes seven byte fields: 24 at offset 8; 16, 8 and 0 at offsets 0, 2 and 4; and 8 at
	/// offsets 1, 3 and 5. The three 8s add up to the 24.
	/// </summary>
	internal static unsafe void PixelFormatSetBgr(OdGiRasterImage.tagPixelFormatInfo* self)
	{
		*(sbyte*)((IntPtr)((void*)self) + 8) = 24;
		*(sbyte*)((IntPtr)((void*)self)) = 16;
		*(sbyte*)((IntPtr)((void*)self) + 2) = 8;
		*(sbyte*)((IntPtr)((void*)self) + 4) = 0;
		*(sbyte*)((IntPtr)((void*)self) + 1) = 8;
		*(sbyte*)((IntPtr)((void*)self) + 3) = 8;
		*(sbyte*)((IntPtr)((void*)self) + 5) = 8;
	}

	internal static unsafe int RefCount(zv* self)
	{
		return xre((OdRefCounter*)((IntPtr)((void*)self) + 72));
	}

	internal static unsafe void AddRef(zv* self)
	{
		xrf((OdRefCounter*)((IntPtr)((void*)self) + 72));
	}

	internal static unsafe OdGiRasterImageDesc* Get(zw* self)
	{
		return *(OdGiRasterImageDesc**)self;
	}

	internal static unsafe OdGiRasterImageDesc* Arrow(zw* self)
	{
		return *(OdGiRasterImageDesc**)self;
	}

	internal static unsafe OdGiRasterImage* Get(aah* self)
	{
		return *(OdGiRasterImage**)self;
	}

	internal static unsafe OdGiRasterImage* Arrow(aah* self)
	{
		return *(OdGiRasterImage**)self;
	}

	/// <summary>
	/// Passes the raw pointer of the source to kks rather than writing it directly as Attach does.
	/// </summary>
	internal static unsafe aah* Copy(aah* self, aah* pObject)
	{
		kks(self, *(OdGiRasterImage**)pObject);
		return self;
	}

	/// <summary>
	/// Leaves the holder null by zeroing its first word.
	/// </summary>
	internal static unsafe aah* Init(aah* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal static unsafe byte* ArrayData(aay* self)
	{
		return *(byte**)self;
	}

	[SpecialName]
	internal static unsafe zk* ArrayAssign(zk* self, zk* source)
	{
		byte* data = *(byte**)source;
		*(byte**)self = data;
		xrf((OdRefCounter*)(data - 16));
		return self;
	}

	internal static unsafe void AddRef(zk.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	internal static unsafe OdDbStub** BufferData(zk.Buffer* self)
	{
		return (OdDbStub**)((IntPtr)((void*)self) + 16);
	}

	internal static unsafe void AddRef(aay.Buffer* self)
	{
		xrf((OdRefCounter*)self);
	}

	internal static unsafe byte* BufferData(aay.Buffer* self)
	{
		return (byte*)((IntPtr)((void*)self) + 16);
	}

	internal static unsafe OdGiRasterImage* Convert(aah* self)
	{
		return *(OdGiRasterImage**)self;
	}

	internal static unsafe OdGiMaterialTexture* Get(aak* self)
	{
		return *(OdGiMaterialTexture**)self;
	}

	internal static unsafe OdGiVariant* Get(zn* self)
	{
		return *(OdGiVariant**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ArrayIsShared(aay* self)
	{
		return (byte)((xre((OdRefCounter*)(*(byte**)self - 16)) > 1) ? 1 : 0) != 0;
	}

	internal static unsafe aay.Buffer* ArrayBuffer(aay* self)
	{
		return (aay.Buffer*)(*(byte**)self - 16);
	}

	internal static unsafe byte* ArrayPointer(aay* self)
	{
		return *(byte**)self;
	}

	/// <summary>
	/// Plain bytes need no teardown, so the range is left as it is. The OdDbStub** DestroyRange and
	/// ConstructRange do nothing either.
	/// </summary>
	internal static unsafe void DestroyRange(byte* objects, uint numObjects)
	{
	}

	internal static unsafe OdGiAuxiliaryData* Get(vq* self)
	{
		return *(OdGiAuxiliaryData**)self;
	}

	internal static unsafe zk.Buffer* ArrayBuffer(zk* self)
	{
		return (zk.Buffer*)(*(byte**)self - 16);
	}

	internal static unsafe OdDbStub** ArrayData(zk* self)
	{
		return *(OdDbStub***)self;
	}

	internal static unsafe void DestroyRange(OdDbStub** objects, uint numObjects)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool PodUseRealloc()
	{
		return true;
	}

	/// <summary>
	/// Asks klu for len + d elements, adding d through uint arithmetic. With len 10 and d −3, the
	/// wrapped value of −3 plus 10 overflows back to 7.
	/// </summary>
	internal static unsafe void ArrayResizeBuffer(aay* self, uint logicalLength, uint len, int d)
	{
		klu(self, len + (uint)d, true);
	}

	internal static unsafe void FreeByteArrayMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe zw* Attach(zw* self, OdGiRasterImageDesc* pObject, OdRxObjMod mode)
	{
		*(OdGiRasterImageDesc**)self = pObject;
		return self;
	}

	internal static unsafe void ConstructRange(byte* pDestination, uint numElements)
	{
	}

	internal static unsafe void RasterDescDestroy(zv* self)
	{
		xst((OdGiRasterImageDesc*)self);
	}

	internal static unsafe void FreeRasterDescMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void* @new(uint size, void* _Where, jv.__clr_placement_new_t placement)
	{
		return _Where;
	}

	internal static unsafe void delete(void* pointer, void* where, jv.__clr_placement_new_t placement)
	{
	}

	internal static int MaxSize()
	{
		return int.MaxValue;
	}

	internal static unsafe void* Allocate(uint _Bytes)
	{
		return @new(_Bytes);
	}

	/// <summary>
	/// The container and proxy hooks keep no state, so these bodies are empty and FakeProxyInit
	/// returns self unchanged.
	/// </summary>
	internal static unsafe void ContainerOrphanAll(std._Container_base0* self)
	{
	}

	internal static unsafe void ContainerAllocProxy(std._Container_base0* self, std._Fake_allocator* allocator)
	{
	}

	internal static unsafe std._Fake_proxy_ptr_impl* FakeProxyInit(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
	{
		return self;
	}

	internal static unsafe void FakeProxyRelease(std._Fake_proxy_ptr_impl* self)
	{
	}

	internal static unsafe OdRxObject* Get(OdBaseObjectPtr* self)
	{
		return *(OdRxObject**)self;
	}

	/// <summary>
	/// Tests whether the first 32-bit word is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BaseObjectPtrIsNull(OdBaseObjectPtr* self)
	{
		return (byte)((*(int*)self == 0) ? 1 : 0) != 0;
	}

	internal static unsafe OdRxObjectPtr* Init(OdRxObjectPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Returns the held object and clears the slot, handing its reference to the caller.
	/// </summary>
	internal static unsafe OdRxObject* Detach(OdRxObjectPtr* self)
	{
		OdRxObject* result = *(OdRxObject**)self;
		*(int*)self = 0;
		return result;
	}

	/// <summary>
	/// Both overloads give the raw target to kmm, which replaces the held object; this one first
	/// reads the first word of source.
	/// </summary>
	internal static unsafe OdRxObjectPtr* Assign(OdRxObjectPtr* self, OdRxObjectPtr* source)
	{
		kmm(self, *(OdRxObject**)source);
		return self;
	}

	internal static unsafe OdRxObjectPtr* Assign(OdRxObjectPtr* self, OdRxObject* source)
	{
		kmm(self, source);
		return self;
	}

	internal static unsafe OdRxObject* Convert(OdRxObjectPtr* self)
	{
		return *(OdRxObject**)self;
	}

	/// <summary>
	/// Compares addresses only, not object contents.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PtrEquals(OdRxObjectPtr* self, OdRxObject* pObject)
	{
		return (byte)((*(OdRxObject**)self == pObject) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FactoryDefaultFlag(ManagedFactoryBase* self)
	{
		return false;
	}

	internal static unsafe OdDbStub* Get(OdDbObjectId* self)
	{
		return *(OdDbStub**)self;
	}

	/// <summary>
	/// Stores the arguments in reverse order: t2 at offset 0 and t1 at offset 8. GeTolEqualVector
	/// reads offset 8 and so returns t1; GeTolInit(self, 1e-6, 1e-10) makes it return 1e-6.
	/// </summary>
	internal static unsafe OdGeTol* GeTolInit(OdGeTol* self, double t1, double t2)
	{
		*(double*)self = t2;
		*(double*)((IntPtr)((void*)self) + 8) = t1;
		return self;
	}

	internal static unsafe double GeTolEqualVector(OdGeTol* self)
	{
		return *(double*)((IntPtr)((void*)self) + 8);
	}

	/// <summary>
	/// Zeroes the word before knf sets the method, so every RGB bit starts clear. The RGB overload
	/// skips the zeroing and relies on EntityColorSetRgb to overwrite the low 24 bits.
	/// </summary>
	internal static unsafe OdCmEntityColor* EntityColorInit(OdCmEntityColor* self)
	{
		*(int*)self = 0;
		knf((uint*)self, OdCmEntityColor.ColorMethod.kByColor);
		return self;
	}

	internal static unsafe OdCmEntityColor* EntityColorInit(OdCmEntityColor* self, byte red, byte green, byte blue)
	{
		knf((uint*)self, OdCmEntityColor.ColorMethod.kByColor);
		EntityColorSetRgb((uint*)self, red, green, blue);
		return self;
	}

	internal static unsafe void EntityColorSetMethod(OdCmEntityColor* self, OdCmEntityColor.ColorMethod colorMethod)
	{
		knf((uint*)self, colorMethod);
	}

	internal static unsafe void EntityColorSetRgb(OdCmEntityColor* self, byte red, byte green, byte blue)
	{
		EntityColorSetRgb((uint*)self, red, green, blue);
	}

	/// <summary>
	/// Red goes to bits 16–23 and green to bits 8–15. The mask 0xFF0000FF keeps the top byte and
	/// the old blue, and &amp; −256 then clears blue before the new value is ORed in. Example: red
	/// 0x12, green 0x34, blue 0x56 leave the top byte as knf set it and the low 24 bits as
	/// 0x123456.
	/// </summary>
	internal static unsafe void EntityColorSetRgb(uint* pRGBM, byte red, byte green, byte blue)
	{
		knf(pRGBM, OdCmEntityColor.ColorMethod.kByColor);
		*(int*)pRGBM = ((((red * 256 + (int)green) * 256) | (*(int*)pRGBM & -16776961)) & -256) | blue;
	}

	/// <summary>
	/// The mask 0xFF00FFFF clears bits 16–23 before red × 65536 is ORed in, and all other bits
	/// stay. The green and blue setters below use 0xFFFF00FF and 0xFFFFFF00 the same way. None of
	/// the three calls knf.
	/// </summary>
	internal static unsafe void EntityColorSetRed(uint* pRGBM, byte red)
	{
		*(int*)pRGBM = (red * 65536) | (*(int*)pRGBM & -16711681);
	}

	internal static unsafe void EntityColorSetGreen(uint* pRGBM, byte green)
	{
		*(int*)pRGBM = (green * 256) | (*(int*)pRGBM & -65281);
	}

	internal static unsafe void EntityColorSetBlue(uint* pRGBM, byte blue)
	{
		*(int*)pRGBM = (*(int*)pRGBM & -256) | blue;
	}

	/// <summary>
	/// A default 2D point starts at the origin; Vector2dInit writes the same two zeros.
	/// </summary>
	internal static unsafe OdGePoint2d* Point2dInit(OdGePoint2d* self)
	{
		*(double*)self = 0.0;
		*(double*)((IntPtr)((void*)self) + 8) = 0.0;
		return self;
	}

	internal static unsafe OdGePoint2d* Point2dInit(OdGePoint2d* self, double xx, double yy)
	{
		*(double*)self = xx;
		*(double*)((IntPtr)((void*)self) + 8) = yy;
		return self;
	}

	internal static unsafe OdGeVector2d* Vector2dInit(OdGeVector2d* self)
	{
		*(double*)self = 0.0;
		*(double*)((IntPtr)((void*)self) + 8) = 0.0;
		return self;
	}

	internal static unsafe OdGeVector2d* Vector2dInit(OdGeVector2d* self, double xx, double yy)
	{
		*(double*)self = xx;
		*(double*)((IntPtr)((void*)self) + 8) = yy;
		return self;
	}

	internal static unsafe OdGePoint3d* Point3dInit(OdGePoint3d* self, double xx, double yy, double zz)
	{
		*(double*)self = xx;
		*(double*)((IntPtr)((void*)self) + 8) = yy;
		*(double*)((IntPtr)((void*)self) + 16) = zz;
		return self;
	}

	internal static unsafe OdGeVector3d* Vector3dInit(OdGeVector3d* self)
	{
		*(double*)self = 0.0;
		*(double*)((IntPtr)((void*)self) + 8) = 0.0;
		*(double*)((IntPtr)((void*)self) + 16) = 0.0;
		return self;
	}

	internal static unsafe OdGeVector3d* Vector3dInit(OdGeVector3d* self, double xx, double yy, double zz)
	{
		*(double*)self = xx;
		*(double*)((IntPtr)((void*)self) + 8) = yy;
		*(double*)((IntPtr)((void*)self) + 16) = zz;
		return self;
	}
}
