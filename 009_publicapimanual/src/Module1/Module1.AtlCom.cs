/*
 * Low-level helpers that work on the raw memory layouts of ATL and COM wrappers, Teigha smart
 * pointers, a node-based tree keyed by OdDbObjectId and an array of data-cell pointers. Every
 * pointer is read and written as a 32-bit int at a fixed byte offset, so each layout assumes
 * 32-bit pointers. The move and detach helpers (qyy, qza, qzo, qzp, rfh) copy a value out and zero
 * its source, so the source no longer refers to it. The tree helpers build 20-byte nodes through
 * rex and rew and free them through rfb, rfp and delete; rew makes the self-linked head node that
 * rfb and rfw use as their end marker. Failed COM copies and out-of-range indexes pass a negative
 * code to qxd.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using Qualenix;
using std;
using Teigha.DatabaseServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the instance handle from the second 32-bit field, at offset 4, of the module record; a
    /// is not checked for null.
    /// </summary>
    internal static unsafe HINSTANCE__* qxi(CAtlBaseModule* a)
    {
        return (HINSTANCE__*)(*(int*)((nint)a + 4));
    }

    /// <summary>
    /// Copy-assigns a BSTR wrapper. qxn makes a fresh copy of the string in src and stores it in a,
    /// overwriting whatever a held. If src held a string but the copy came back as 0, the copy
    /// failed and a failure code goes to qxd. An empty src (0) leaves a at 0 with no error.
    /// </summary>
    [SpecialName]
    internal static unsafe CComBSTR* qxm(CComBSTR* a, CComBSTR* src)
    {
        *(int*)a = (int)qxn(src);
        if (*(int*)src != 0 && *(int*)a == 0)
        {
            qxd(-2147024882);
        }
        return a;
    }

    /// <summary>
    /// Duplicates the string through SysAllocStringByteLen, using the source's stored byte length,
    /// so the copy keeps the exact byte count, including embedded nulls. A null BSTR returns null
    /// rather than allocating an empty string.
    /// </summary>
    internal static unsafe char* qxn(CComBSTR* a)
    {
        uint text = (uint)(*(int*)a);
        if (text == 0)
        {
            return null;
        }

        return (char*)SysAllocStringByteLen((sbyte*)(*(int*)a), SysStringByteLen((char*)text));
    }

    /// <summary>
    /// True only when no BSTR is held; a non-null string of length zero counts as not empty here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qxo(CComBSTR* a)
    {
        return *(int*)a == 0;
    }

    /// <summary>
    /// Copy-constructs a VARIANT wrapper. The 16-bit type field is set to 0 first, so VariantCopy
    /// sees an empty destination and does not try to clear uninitialized memory. On a negative
    /// result, the type field is set to 10, the code is stored at offset 8, and the code is passed
    /// to qxd.
    /// </summary>
    [SpecialName]
    internal static unsafe CComVariant* qyv(CComVariant* a, CComVariant* varSrc)
    {
        *(ushort*)a = 0;
        int result = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
        if (result < 0)
        {
            *(ushort*)a = 10;
            *(int*)((nint)a + 8) = result;
            qxd(result);
        }
        return a;
    }

    /// <summary>
    /// Returns VariantCopy's status unchanged and leaves error handling to the caller; a is not
    /// reset first, so it must already hold a valid VARIANT.
    /// </summary>
    internal static unsafe int qyw(CComVariant* a, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)a, pSrc);
    }

    /// <summary>
    /// Assigns into an existing VARIANT wrapper, with the same failure handling as qyv.
    /// </summary>
    internal static unsafe void qyx(CComVariant* a, tagVARIANT* pSrc)
    {
        int result = VariantCopy((tagVARIANT*)a, pSrc);
        if (result < 0)
        {
            *(ushort*)a = 10;
            *(int*)((nint)a + 8) = result;
            qxd(result);
        }
    }

    /// <summary>
    /// Move-assigns a handle wrapper: the handle is taken from h, h is zeroed, and the handle is
    /// written into a. Whatever a held before is overwritten without being closed.
    /// </summary>
    [SpecialName]
    internal static unsafe CHandle* qyy(CHandle* a, CHandle* h)
    {
        void* handle = (void*)(*(int*)h);
        *(int*)h = 0;
        *(int*)a = (int)handle;
        return a;
    }

    /// <summary>
    /// Attaches h and overwrites any previous handle without closing it.
    /// </summary>
    internal static unsafe void qyz(CHandle* a, void* h)
    {
        *(int*)a = (int)h;
    }

    /// <summary>
    /// Detaches the handle. It is returned and the wrapper is left at 0.
    /// </summary>
    internal static unsafe void* qza(CHandle* a)
    {
        int handle = *(int*)a;
        *(int*)a = 0;
        return (void*)handle;
    }

    /// <summary>
    /// Returns the pointer as given; no fields are initialized.
    /// </summary>
    internal static unsafe CAtlReleaseManagedClassFactories* qzk(CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    /// <summary>
    /// Registers qzn as an exit callback through _atexit_m.
    /// </summary>
    internal static unsafe void qzm()
    {
        _atexit_m(&qzn);
    }

    /// <summary>
    /// Move-assigns a registry-key wrapper made of three 32-bit fields: the key handle at 0, flags
    /// at 4 and a transaction-manager pointer at 8. All three are read into locals before key is
    /// cleared. If a and key are the same object, the fields are therefore written back unchanged
    /// instead of being lost. A key that a held before is overwritten without being closed.
    /// </summary>
    [SpecialName]
    internal static unsafe CRegKey* qzo(CRegKey* a, CRegKey* key)
    {
        uint flags = (uint)(*(int*)((nint)key + 4));
        CAtlTransactionManager* manager = (CAtlTransactionManager*)(*(int*)((nint)key + 8));
        HKEY__* handle = (HKEY__*)(*(int*)key);
        *(int*)key = 0;
        *(int*)((nint)key + 4) = 0;
        *(int*)((nint)key + 8) = 0;
        *(int*)a = (int)handle;
        *(int*)((nint)a + 4) = (int)flags;
        *(int*)((nint)a + 8) = (int)manager;
        return a;
    }

    /// <summary>
    /// Detaches the key: returns the handle and resets all three fields, so the flags and the
    /// transaction-manager pointer are dropped too.
    /// </summary>
    internal static unsafe HKEY__* qzp(CRegKey* a)
    {
        int handle = *(int*)a;
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return (HKEY__*)handle;
    }

    /// <summary>
    /// Attaches hKey and clears the flags and the transaction-manager field; the previous handle is
    /// overwritten without being closed.
    /// </summary>
    internal static unsafe void qzq(CRegKey* a, HKEY__* hKey)
    {
        *(int*)a = (int)hKey;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    /// <summary>
    /// Rejects a null record, or one whose first int is not 44, with the same negative code.
    /// Otherwise it clears the field at offset 28 and returns qxg's result for the critical section
    /// that starts at offset 4.
    /// </summary>
    internal static unsafe int qzs(_ATL_WIN_MODULE70* pWinModule)
    {
        if (pWinModule == null)
        {
            return -2147024809;
        }

        if (*(int*)pWinModule != 44)
        {
            return -2147024809;
        }

        *(int*)((nint)pWinModule + 28) = 0;
        return qxg((CComCriticalSection*)((nint)pWinModule + 4));
    }

    /// <summary>
    /// Only None, Read and Write have their own cases. ReadWrite and any other value, such as a
    /// combination that includes Delete, fall through to kShareReadWrite. For example,
    /// FileShare.Read | FileShare.Delete matches no case and yields kShareReadWrite.
    /// </summary>
    internal static FileShareMode qzy(FileShare fileSharing)
    {
        switch (fileSharing)
        {
            case FileShare.None:
                return FileShareMode.kNone;
            case FileShare.Read:
                return FileShareMode.kShareRead;
            case FileShare.Write:
                return FileShareMode.kShareWrite;
            case FileShare.ReadWrite:
                break;
        }

        return FileShareMode.kShareReadWrite;
    }

    /// <summary>
    /// Only two open modes narrow sharing. Read with read-share gives kShareRead, and read with no
    /// share gives kNone. Every other mode, including the write modes, gives kShareReadWrite.
    /// </summary>
    internal static FileShareMode qzy(FileOpenMode fileSharing)
    {
        switch (fileSharing)
        {
            case FileOpenMode.OpenForReadAndReadShare:
                return FileShareMode.kShareRead;
            case FileOpenMode.OpenForReadAndWriteNoShare:
                return FileShareMode.kNone;
            default:
                return FileShareMode.kShareReadWrite;
        }
    }

    /// <summary>
    /// Passes the same object to ret as both the container and the allocator argument.
    /// </summary>
    internal static unsafe void rab(bsg* a)
    {
        ret((btn*)a, (btp*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rae(bsi* a, bsi* _Right)
    {
        // Iterators compare only the node pointer in their first field.
        return *(int*)a != *(int*)_Right;
    }

    internal static unsafe bsi* raf(bsi* a)
    {
        rck((bto*)a);
        return a;
    }

    /// <summary>
    /// Returns the address 16 bytes into the current node, where a tree node keeps its OdDbObjectId
    /// key. The node's links are at 0, 4 and 8, and its flag bytes are at 12 and 13.
    /// </summary>
    internal static unsafe OdDbObjectId* rag(bsi* a)
    {
        return (OdDbObjectId*)(*(int*)a + 16);
    }

    /// <summary>
    /// Builds an empty tree. The head pointer and the element count at offset 4 are zeroed, then
    /// the head is replaced by the self-linked node from rew.
    /// </summary>
    internal static unsafe bsg* rah(bsg* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)rew((btp*)a);
        return a;
    }

    /// <summary>
    /// Copies the tree's head pointer into b, giving an iterator positioned at the head node.
    /// </summary>
    internal static unsafe bsi* rai(bsj* a, bsi* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe void rak(bsj* a)
    {
        ret((btn*)a, (btp*)a);
    }

    /// <summary>
    /// Compares raw interface addresses only; no identity query is made.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ram(bsk* a, IAcadBaseDatabase* pT)
    {
        return *(int*)a != (nint)pT;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ran(bsk* a)
    {
        return *(int*)a == 0;
    }

    internal static unsafe bsl* rao(bsk* a)
    {
        return (bsl*)(*(int*)a);
    }

    internal static unsafe IAcadBaseDatabase** rap(bsk* a)
    {
        return (IAcadBaseDatabase**)a;
    }

    internal static unsafe IAcadBaseDatabase* raq(bsk* a)
    {
        return (IAcadBaseDatabase*)(*(int*)a);
    }

    internal static unsafe OdFileDependencyManager* ras(bsm* a)
    {
        return (OdFileDependencyManager*)(*(int*)a);
    }

    internal static unsafe OdDbObjectContextManager* rau(aok* a)
    {
        return (OdDbObjectContextManager*)(*(int*)a);
    }

    internal static unsafe OdDbViewportTable* rax(awr* a)
    {
        return (OdDbViewportTable*)(*(int*)a);
    }

    /// <summary>
    /// Clears the smart pointer so it holds nothing, then hands the raw object from pObject to rcu.
    /// rbj, rbn, rcd, rht, rhw and ria follow the same clear-then-assign pattern.
    /// </summary>
    internal static unsafe awr* raz(awr* a, OdBaseObjectPtr* pObject)
    {
        *(int*)a = 0;
        rcu(a, *(int*)pObject);
        return a;
    }

    internal static unsafe OdLyLayerFilterManager* rba(axe* a)
    {
        return (OdLyLayerFilterManager*)(*(int*)a);
    }

    internal static unsafe OdLyLayerFilter* rbc(axg* a)
    {
        return (OdLyLayerFilter*)(*(int*)a);
    }

    internal static unsafe axg* rbd(axg* a, OdLyLayerFilter* pObject)
    {
        rcx(a, pObject);
        return a;
    }

    internal static unsafe axg* rbf(axg* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe aev* rbj(aev* a, OdBaseObjectPtr* pObject)
    {
        *(int*)a = 0;
        rdb(a, *(int*)pObject);
        return a;
    }

    internal static unsafe OdDbIdMapping* rbk(ayj* a)
    {
        return (OdDbIdMapping*)(*(int*)a);
    }

    internal static unsafe OdDbIdMapping* rbl(ayj* a)
    {
        return (OdDbIdMapping*)(*(int*)a);
    }

    internal static unsafe ayj* rbn(ayj* a, OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        rdd(a, *(int*)pObject);
        return a;
    }

    /// <summary>
    /// Bounds-checked element access, where the count is at offset 4 and the 16-bit buffer at
    /// offset 0. With a count of 3, index 2 returns the buffer plus 4 bytes. Index 3 or -1 sends a
    /// failure code to qxd and returns null.
    /// </summary>
    internal static unsafe ushort* rbo(btf* a, int nIndex)
    {
        ushort* result;
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 4))
        {
            result = (ushort*)(nIndex * 2 + *(int*)a);
        }
        else
        {
            qxd(-2147483637);
            result = null;
        }

        return result;
    }

    /// <summary>
    /// Frees the buffer if there is one, then zeroes the fields at 4 and 8. Because the pointer is
    /// reset to 0, a second call finds nothing to free.
    /// </summary>
    internal static unsafe void rbp(btf* a)
    {
        uint data = (uint)(*(int*)a);
        if (data != 0)
        {
            free((void*)data);
            *(int*)a = 0;
        }

        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
    }

    internal static unsafe int rbq(btf* a)
    {
        return *(int*)((nint)a + 4);
    }

    /// <summary>
    /// Sets the same all-zero state that rbp leaves behind.
    /// </summary>
    internal static unsafe btf* rbr(btf* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe OdDbDatabase* rbw(aao* a)
    {
        return (OdDbDatabase*)(*(int*)a);
    }

    internal static unsafe OdDbDatabase* rbx(aao* a)
    {
        return (OdDbDatabase*)(*(int*)a);
    }

    internal static unsafe OdRxIterator* rbz(vj* a)
    {
        return (OdRxIterator*)(*(int*)a);
    }

    internal static unsafe OdStreamBuf* rcb(vw* a)
    {
        return (OdStreamBuf*)(*(int*)a);
    }

    internal static unsafe vw* rcc(vw* a, vw* pObject)
    {
        rdk(a, *(int*)pObject);
        return a;
    }

    internal static unsafe vw* rcd(vw* a, OdBaseObjectPtr* pObject)
    {
        *(int*)a = 0;
        rdj(a, *(int*)pObject);
        return a;
    }

    internal static unsafe vw* rcd(vw* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Stores only the node; the list argument is ignored, so the iterator does not record its
    /// owner.
    /// </summary>
    internal static unsafe bsi* rce(bsi* a, btm* node, btn* list)
    {
        *(int*)a = (int)node;
        return a;
    }

    internal static unsafe void rcf(acq.Buffer* a)
    {
        xrf((OdRefCounter*)a);
    }

    /// <summary>
    /// Elements start 16 bytes past the buffer header, which matches rcz subtracting 16 from the
    /// data pointer.
    /// </summary>
    internal static unsafe OdDbGraphNode** rci(acq.Buffer* a)
    {
        return (OdDbGraphNode**)((nint)a + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rcj(bsi* a, bsi* _Right)
    {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe bto* rcl(bto* a, btm* _Pnode, btn* _Plist)
    {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe btn* rcm(bsj* a)
    {
        return (btn*)a;
    }

    internal static unsafe btp* rcn(bsj* a)
    {
        return (btp*)a;
    }

    /// <summary>
    /// Builds the same empty tree as rah; _Parg is not used.
    /// </summary>
    internal static unsafe bsj* rco(bsj* a, btq* _Parg)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = (int)rew((btp*)a);
        return a;
    }

    internal static unsafe bsf* ral(bsf* a)
    {
        *(int*)a = 0;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rcp(bsk* a, IAcadBaseDatabase* pT)
    {
        return *(int*)a == (nint)pT;
    }

    internal static unsafe OdLyLayerFilter* adpg(axg* a)
    {
        return (OdLyLayerFilter*)(*(int*)a);
    }

    /// <summary>
    /// The stored data pointer sits 16 bytes past the buffer header, so subtracting 16 recovers the
    /// header.
    /// </summary>
    internal static unsafe acq.Buffer* rcz(acq* a)
    {
        return (acq.Buffer*)(*(int*)a - 16);
    }

    internal static unsafe OdDbAnnotationScale* adov(aau* a)
    {
        return (OdDbAnnotationScale*)(*(int*)a);
    }

    internal static unsafe OdStreamBuf* rdi(vw* a)
    {
        return (OdStreamBuf*)(*(int*)a);
    }

    internal static unsafe btp* rdm(bts* a)
    {
        return (btp*)a;
    }

    /// <summary>
    /// Overwrites the head pointer with a newly allocated self-linked node; the old head is not
    /// freed here.
    /// </summary>
    internal static unsafe void rdo(bsj* a)
    {
        *(int*)a = (int)rew((btp*)a);
    }

    internal static unsafe bsk* rcq(bsk* a)
    {
        *(int*)a = 0;
        return a;
    }

    /// <summary>
    /// Empty body, so nothing is done for the pointer elements.
    /// </summary>
    internal static unsafe void rdp(OdDbGraphNode** objects, uint numObjects)
    {
    }

    /// <summary>
    /// This constructor and the similar ones through reo ignore the category name and return the
    /// object unchanged.
    /// </summary>
    internal static unsafe btt* rdq(btt* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe btv* rdr(btv* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe btx* rds(btx* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe btz* rdt(btz* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bub* rdu(bub* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bud* rdv(bud* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe buf* rdw(buf* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe buh* rdx(buh* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe buj* rdy(buj* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bul* rdz(bul* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bun* rea(bun* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bup* reb(bup* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bur* rec(bur* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe but* ree(but* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe buv* reg(buv* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bux* reh(bux* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe buz* rei(buz* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bvb* rej(bvb* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bvd* rek(bvd* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bvf* rel(bvf* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bvh* rem(bvh* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bvj* ren(bvj* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe bvl* reo(bvl* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe void rep(btf* a)
    {
        rbp(a);
    }

    internal static unsafe btn* reu(btn* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Clears the two 32-bit fields; the tag, _Val1 and args are not used.
    /// </summary>
    internal static unsafe bvp* rev(bvp* a, _One_then_variadic_args_t tag, btq* _Val1, _Zero_then_variadic_args_t* args)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Allocates one node through rex and makes it a sentinel: its links at 0, 4 and 8 all point to
    /// itself, and both flag bytes are set to 1. rfb and rfw stop at any node whose byte 13 is
    /// nonzero. The result of rex is not checked for null.
    /// </summary>
    internal static unsafe btm* rew(btp* _Al)
    {
        btm* node = rex(_Al, 1u);
        *(int*)node = (int)node;
        *(int*)((nint)node + 4) = (int)node;
        *(int*)((nint)node + 8) = (int)node;
        *(sbyte*)((nint)node + 12) = 1;
        *(sbyte*)((nint)node + 13) = 1;
        return node;
    }

    /// <summary>
    /// Allocates room for _Count 20-byte nodes. The limit 214748364 keeps _Count * 20 within 32
    /// bits: 214748364 * 20 = 4294967280 fits, while 214748365 * 20 would wrap. Larger counts go to
    /// kmc. A size of 4096 bytes or more uses mys, a smaller nonzero size uses new, and 0 returns
    /// null. For example, one node is 20 bytes and takes the new path.
    /// </summary>
    internal static unsafe btm* rex(btp* a, uint _Count)
    {
        if (_Count > 214748364)
        {
            kmc();
        }

        uint size = _Count * 20;
        void* result;
        if (size >= 4096)
        {
            result = mys(size);
        }
        else if (size != 0)
        {
            result = @new(size);
        }
        else
        {
            result = null;
        }

        return (btm*)result;
    }

    internal static unsafe bts* rey(bts* a, _Zero_then_variadic_args_t tag)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Frees a subtree. For each node along the chain of offset-0 links, it first recurses into the
    /// subtree at offset 8 and then deletes the node. The offset-0 chain is walked in a loop, so
    /// recursion depth grows only with offset-8 links. It stops at the first node whose byte 13 is
    /// nonzero. a and _Al are not used.
    /// </summary>
    internal static unsafe void rfb(btn* a, btp* _Al, btm* _Rootnode)
    {
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                rfb(a, _Al, (btm*)(*(int*)((nint)_Rootnode + 8)));
                btm* node = _Rootnode;
                _Rootnode = (btm*)(*(int*)_Rootnode);
                delete(node, 20u);
            } while (*(sbyte*)((nint)_Rootnode + 13) == 0);
        }
    }

    /// <summary>
    /// Frees one 20-byte node; the allocator argument is not used.
    /// </summary>
    internal static unsafe void rfc(btp* _Al, btm* _Ptr)
    {
        delete(_Ptr, 20u);
    }

    internal static unsafe btq* rfd(btq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void rfe(btm** _Obj, btm** pTail)
    {
        *(int*)_Obj = *(int*)pTail;
    }

    /// <summary>
    /// Uses the same overflow limit as rex and returns the byte count; for example, 3 gives 60.
    /// </summary>
    internal static uint rff(uint _Count)
    {
        if (_Count > 214748364)
        {
            kmc();
        }

        return _Count * 20;
    }

    internal static unsafe void rfg(bvr* a)
    {
        rfp((bvs*)a);
    }

    /// <summary>
    /// Takes the node out of the holder by returning the pointer at offset 4 and clearing that
    /// field, so a later rfp on the holder finds 0 and frees nothing.
    /// </summary>
    internal static unsafe btm* rfh(bvs* a)
    {
        int node = *(int*)((nint)a + 4);
        *(int*)((nint)a + 4) = 0;
        return (btm*)node;
    }

    internal static unsafe OdDbObjectId* rfi(OdDbObjectId* _Val)
    {
        return _Val;
    }

    internal static unsafe btn* rfk(btn* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Compares the element count at offset 4 with the limit that rfs reports; when they are equal,
    /// qof is called.
    /// </summary>
    internal static unsafe void rfl(bsj* a)
    {
        if (214748364 == *(int*)((nint)a + 4))
        {
            qof();
        }
    }

    internal static unsafe btp* rfn(btp* a)
    {
        return a;
    }

    internal static unsafe void rfo(bvv* a)
    {
        rfp((bvs*)a);
    }

    /// <summary>
    /// Deletes the held 20-byte node if there is one. The field is not cleared, so calling this
    /// twice without rfh or rgq in between would reach the same pointer.
    /// </summary>
    internal static unsafe void rfp(bvs* a)
    {
        uint node = (uint)(*(int*)((nint)a + 4));
        if (node != 0)
        {
            delete((void*)node, 20u);
        }
    }

    internal static unsafe uint rfs(bsj* a)
    {
        return 214748364u;
    }

    internal static unsafe btp* adpj(bsj* a)
    {
        return (btp*)a;
    }

    internal static unsafe uint rft(btp* allocator)
    {
        return 214748364u;
    }

    internal static unsafe btp* adpk(bts* a)
    {
        return (btp*)a;
    }

    /// <summary>
    /// True when _Bound is a real node (byte 13 is zero) and abqt, the ordering test that rgn uses,
    /// is false for (_Keyval, node key). In other words, the key does not order before the node's
    /// key.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rfw(bsj* a, btm* _Bound, OdDbObjectId* _Keyval)
    {
        return *(sbyte*)((nint)_Bound + 13) == 0 && !abqt(_Keyval, (OdDbObjectId*)((nint)_Bound + 16));
    }

    /// <summary>
    /// Packs a node pointer at offset 0 and the bool as a byte at offset 4.
    /// </summary>
    internal static unsafe bvq* rfx(bvq* a, btm** _Val1, bool* _Val2)
    {
        *(int*)a = *(int*)_Val1;
        *(sbyte*)((nint)a + 4) = *(sbyte*)_Val2;
        return a;
    }

    internal static unsafe OdDbObjectId* rfy(OdDbObjectId* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bvq* rga(bvq* a, btm** _Val1, bool* _Val2)
    {
        *(int*)a = *(int*)_Val1;
        *(sbyte*)((nint)a + 4) = *(sbyte*)_Val2;
        return a;
    }

    internal static unsafe bsi* rgb(bsi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* rgc(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchanges values: stores the new pointer and returns the previous one.
    /// </summary>
    internal static unsafe btm* rgd(btm** _Val, btm** _New_val)
    {
        int oldValue = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (btm*)oldValue;
    }

    internal static unsafe void rge(btp* _Al, btm* _Ptr)
    {
        delete(_Ptr, 20u);
    }

    internal static unsafe void rgf(btm** _Obj)
    {
    }

    internal static unsafe btm** rgg(btm** _Val)
    {
        return _Val;
    }

    internal static unsafe void* rgh(btm** _It)
    {
        return _It;
    }

    internal static unsafe btm** rgi(btm** _Arg)
    {
        return _Arg;
    }

    internal static unsafe OdDbObjectId* rgj(OdDbObjectId* _Val)
    {
        return _Val;
    }

    internal static unsafe void rgk(btp* allocator, OdDbObjectId* _Ptr)
    {
    }

    internal static unsafe btm* rgl(btm** _Val, void** _New_val)
    {
        int oldValue = *(int*)_Val;
        *(int*)_Val = *(int*)_New_val;
        return (btm*)oldValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rgn(btq* a, OdDbObjectId* _Left, OdDbObjectId* _Right)
    {
        return abqt(_Left, _Right);
    }

    internal static unsafe btn* adpi(bsj* a)
    {
        return (btn*)a;
    }

    internal static unsafe btq* rgo(bsj* a)
    {
        return (btq*)a;
    }

    internal static unsafe OdDbObjectId* rgp(OdDbObjectId* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Clears the held node, then allocates one node through rex, using the allocator pointer
    /// stored at offset 0.
    /// </summary>
    internal static unsafe void rgq(bvs* a)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 4) = (int)rex((btp*)(*(int*)a), 1u);
    }

    /// <summary>
    /// Starts the holder with the allocator at offset 0 and no node at offset 4.
    /// </summary>
    internal static unsafe bvs* rgr(bvs* a, btp* _Al_)
    {
        *(int*)a = (int)_Al_;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    internal static unsafe btq* rgs(bvp* a)
    {
        return (btq*)a;
    }

    internal static unsafe btm** rgt(btm** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void rgv(btm** _Obj, btm** pTail)
    {
        *(int*)_Obj = *(int*)pTail;
    }

    internal static unsafe btm** rgw(btm** _Arg)
    {
        return _Arg;
    }

    internal static unsafe btn* rgx(btn* _Val)
    {
        return _Val;
    }

    internal static unsafe void* rgy(OdDbObjectId* _It)
    {
        return _It;
    }

    /// <summary>
    /// Placement new returns _Where unchanged; the matching placement deletes in this class do
    /// nothing.
    /// </summary>
    internal unsafe static void* @new(uint size, void* _Where, kl.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void* @new(uint size, void* _Where, gu.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void* @new(uint size, void* _Where, pn.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* where, pn.__clr_placement_new_t tag)
    {
    }

    internal unsafe static void* @new(uint size, void* _Where, ax.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* where, ax.__clr_placement_new_t tag)
    {
    }

    internal unsafe static void* @new(uint size, void* _Where, bh.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* where, bh.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Each ownership-id wrapper stores the stub pointer in its first field.
    /// </summary>
    internal static unsafe OdDbHardOwnershipId* rgz(OdDbHardOwnershipId* a, OdDbStub* objectId)
    {
        *(int*)a = (int)objectId;
        return a;
    }

    internal static unsafe OdDbSoftOwnershipId* rha(OdDbSoftOwnershipId* a, OdDbStub* objectId)
    {
        *(int*)a = (int)objectId;
        return a;
    }

    internal static unsafe OdDbSoftPointerId* rhb(OdDbSoftPointerId* a, OdDbStub* objectId)
    {
        *(int*)a = (int)objectId;
        return a;
    }

    /// <summary>
    /// Releases the buffer header, which sits 16 bytes before the data pointer, through ric. When
    /// bit 0 of flags is set, it also frees the 4-byte array object itself. It returns a in both
    /// cases.
    /// </summary>
    internal static unsafe void* rhf(bco* a, uint flags)
    {
        ric(*(int*)a - 16);
        if ((flags & 1) != 0)
        {
            delete(a, 4u);
        }
        return a;
    }

    internal static unsafe bco* rhj(bco* a, uint index, ass* val)
    {
        return rii(a, index, val);
    }

    internal static unsafe void rhk(bco* a)
    {
        ric(*(int*)a - 16);
    }

    /// <summary>
    /// Calls rin with the index, then rip, and only then computes the slot address; for example,
    /// index 3 returns the data pointer plus 12 bytes.
    /// </summary>
    internal static unsafe ass* rhm(bco* a, uint index)
    {
        rin(a, index);
        rip(a);
        return (ass*)((int)(index * 4) + *(int*)a);
    }

    internal static unsafe OdDbDataTable* rhq(asq* a)
    {
        return (OdDbDataTable*)(*(int*)a);
    }

    internal static unsafe asq* rht(asq* a, OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        riu(a, *(int*)pObject);
        return a;
    }

    internal static unsafe OdDbDataColumn* rhu(asr* a)
    {
        return (OdDbDataColumn*)(*(int*)a);
    }

    internal static unsafe asr* rhw(asr* a, OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        riw(a, *(int*)pObject);
        return a;
    }

    internal static unsafe OdDbDataCell* rhx(ass* a)
    {
        return (OdDbDataCell*)(*(int*)a);
    }

    internal static unsafe ass* rhy(ass* a, OdDbDataCell* pObject)
    {
        rja(a, pObject);
        return a;
    }

    internal static unsafe ass* ria(ass* a, OdRxObjectPtr* pObject)
    {
        *(int*)a = 0;
        riz(a, *(int*)pObject);
        return a;
    }

    internal static unsafe void rib(bco.Buffer* a)
    {
        xrf((OdRefCounter*)a);
    }

    internal static unsafe ass* rie(bco.Buffer* a)
    {
        return (ass*)((nint)a + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rif(bco* a)
    {
        // True when the count xre returns for the buffer header is greater than 1.
        return xre(*(int*)a - 16) > 1;
    }

    internal static unsafe bco.Buffer* rig(bco* a)
    {
        return (bco.Buffer*)(*(int*)a - 16);
    }

    internal static unsafe ass* rih(bco* a)
    {
        return (ass*)(*(int*)a);
    }

    /// <summary>
    /// Walks backward from the end and calls rjj on each 4-byte slot, so the last element is
    /// handled first. With 3 elements, the slots at +8, +4 and +0 are handled in that order.
    /// </summary>
    internal static unsafe void riq(ass* objects, uint numObjects)
    {
        if (numObjects != 0)
        {
            ass* cell = (ass*)((int)(numObjects * 4) + (nint)objects);
            do
            {
                numObjects--;
                cell = (ass*)((nint)cell - 4);
                rjj(cell);
            } while (numObjects != 0);
        }
    }

    /// <summary>
    /// Overlap-aware copy that assigns each slot through rja. If the destination starts inside the
    /// source range and above it, the copy runs backward, so each source slot is read before it is
    /// overwritten. For example, with the source at 100, 3 elements (12 bytes) and the destination
    /// at 104, 104 is below 112, so the backward path is taken. Otherwise the copy runs forward.
    /// </summary>
    internal static unsafe void ris(ass* pDestination, ass* pSource, uint numElements)
    {
        if ((nuint)pDestination > (nuint)pSource)
        {
            uint byteCount = numElements * 4;
            if ((nuint)pDestination < (nuint)((int)byteCount + (nint)pSource))
            {
                if (numElements == 0)
                {
                    return;
                }

                ass* target = (ass*)((int)byteCount + (nint)pDestination);
                int offset = (int)((nint)pSource - (nint)pDestination);
                do
                {
                    numElements--;
                    target = (ass*)((nint)target - 4);
                    rja(target, (OdDbDataCell*)(*(int*)(offset + (nint)target)));
                } while (numElements != 0);

                return;
            }
        }

        if (numElements != 0)
        {
            int distance = (int)((nint)pDestination - (nint)pSource);
            do
            {
                numElements--;
                rja((ass*)(distance + (nint)pSource), (OdDbDataCell*)(*(int*)pSource));
                pSource = (ass*)((nint)pSource + 4);
            } while (numElements != 0);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rix(ass* a, ass* pObject)
    {
        return *(int*)a == *(int*)pObject;
    }

    internal static unsafe OdDbDataCell* adpl(ass* a)
    {
        return (OdDbDataCell*)(*(int*)a);
    }

    /// <summary>
    /// Releases the buffer held at offset 4 through ric if it is nonzero.
    /// </summary>
    internal static unsafe void rjc(bco.reallocator* a)
    {
        uint buffer = (uint)(*(int*)((nint)a + 4));
        if (buffer != 0)
        {
            ric(buffer);
        }
    }

    /// <summary>
    /// Stores the flag as a byte at offset 0 and starts with no buffer at offset 4.
    /// </summary>
    internal static unsafe bco.reallocator* rje(bco.reallocator* a, [MarshalAs(UnmanagedType.U1)] bool may_use_realloc)
    {
        *(bool*)a = may_use_realloc;
        *(int*)((nint)a + 4) = 0;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rji()
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rix(ass* a, void* pObject)
    {
        return *(int*)a == (nint)pObject;
    }

    internal static unsafe ass* rhy(ass* a, ass* pObject)
    {
        rja(a, (OdDbDataCell*)(*(int*)pObject));
        return a;
    }

    internal static unsafe OdDbDataCell* rjm(ass* a)
    {
        return (OdDbDataCell*)(*(int*)a);
    }

    internal static unsafe ass* rjn(ass* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Grows the array through rjq to len + d, then zeroes the d new slots starting at index len,
    /// last one first. For example, with len 2 and d 3, slots 4, 3 and 2 are cleared. logicalLength
    /// is not used.
    /// </summary>
    internal static unsafe void rjo(bco* a, uint logicalLength, uint len, int d)
    {
        rjq(a, len + (uint)d, true);
        uint count = (uint)d;
        ass* cells = (ass*)((int)(len * 4) + *(int*)a);
        if (d != 0)
        {
            do
            {
                count--;
                *(int*)((int)(count * 4) + (nint)cells) = 0;
            } while (count != 0);
        }
    }

    /// <summary>
    /// Zeroes numElements slots from the last one down to the first.
    /// </summary>
    internal static unsafe void rjs(ass* pDestination, uint numElements)
    {
        if (numElements != 0)
        {
            do
            {
                numElements--;
                *(int*)((int)(numElements * 4) + (nint)pDestination) = 0;
            } while (numElements != 0);
        }
    }

    internal static unsafe void rju(ass* pElement)
    {
        *(int*)pElement = 0;
    }

    internal static unsafe ass* ria(ass* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static void* @new(uint size, void* _Where, aw.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* where, aw.__clr_placement_new_t tag)
    {
    }

    internal unsafe static void* @new(uint size, void* _Where, fz.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal unsafe static void delete(void* pointer, void* where, fz.__clr_placement_new_t tag)
    {
    }
}
