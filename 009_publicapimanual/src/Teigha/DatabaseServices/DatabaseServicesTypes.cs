/*
 * Managed wrapper and value types for the database services layer: enumeration over table columns
 * and data cells, compound object ids, event argument carriers, a summary-info builder, security
 * parameters, graph wrappers, file dependency records and a home view. Classes backed by a native
 * object expose it through GetImpObj, which reads the wrapper's UnmanagedObject handle as a typed
 * pointer. SecurityParameters and FileDependencyInfo instead copy the native fields into managed
 * fields once, when they are constructed. The enumerators hold an index that starts at -1 and ask
 * the collection for Count and an indexed element on every step, so they see the collection's
 * current size rather than a snapshot. GC.KeepAlive calls keep each wrapper reachable until its
 * work is done.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Walks a ColumnsCollection by index. Each read of Current builds a fresh Column for the table
  /// at m_i, so nothing is cached between steps.
  /// </summary>
  internal class ColumnsEnumerator : IEnumerator<Column>
  {
    private ColumnsCollection m_col;
    /// <summary>
    /// -1 means before the first column. Valid positions run from 0 to Count-1.
    /// </summary>
    private int m_i;

    public ColumnsEnumerator(ColumnsCollection col)
    {
      this.m_col = col;
      this.m_i = -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool MoveNext()
    {
      // The index advances first and is then tested against the live Count. With 3 columns,
      // successive calls return true at indexes 0, 1 and 2 and false at 3. Further calls keep
      // incrementing and keep returning false.
      ++this.m_i;
      bool flag = this.m_i < this.m_col.Count;
      GC.KeepAlive((object) this);
      return flag;
    }

    /// <summary>
    /// Returns to the before-first state, so the next MoveNext yields index 0 again.
    /// </summary>
    public virtual void Reset() => this.m_i = -1;

    object IEnumerator.Current => (object) this.Current;

    public virtual Column Current
    {
      get
      {
        // Reading before the first MoveNext, or after the end, passes -1 or Count to the indexer,
        // which throws ArgumentOutOfRangeException.
        Column column = this.m_col[this.m_i];
        GC.KeepAlive((object) this);
        return column;
      }
    }

    /// <summary>
    /// The enumerator holds only a collection reference and an int, so there is nothing to release.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
      GC.KeepAlive((object) this);
    }
  }

  public sealed partial class ColumnsCollection : IEnumerable<Column>
  {
    private Table m_table;

    /// <summary>
    /// Keeps the owning table so that every Column handed out is bound to it.
    /// </summary>
    internal ColumnsCollection(Table table) => this.m_table = table;

    public IEnumerator<Column> GetEnumerator() => (IEnumerator<Column>) new ColumnsEnumerator(this);

    /// <summary>
    /// Non-generic enumeration goes through the same ColumnsEnumerator.
    /// </summary>
    internal IEnumerator IEnumerableGetEnumerator() => (IEnumerator) this.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.IEnumerableGetEnumerator();

    public Column this[int index]
    {
      get
      {
        // The index is checked against Count before a Column is made. A new wrapper is created on
        // every access, so two reads of the same index return distinct objects.
        return index >= 0 && index < this.Count ? new Column(this.m_table, index) : throw new ArgumentOutOfRangeException();
      }
    }
  }
}
namespace Teigha.DatabaseServices
{
  [Wrapper("AcDbCompoundObjectId")]
  [TypeDescriptionProvider("Teigha.ComponentModel.TypeDescriptionProvider`1[[Teigha.DatabaseServices.CompoundObjectId, TD_Mgd]], TD_Mgd")]
  public partial class CompoundObjectId : RXObject
  {
    /// <summary>
    /// Reads UnmanagedObject as the native compound id pointer. KeepAlive keeps this wrapper
    /// reachable until after the pointer has been read.
    /// </summary>
    internal unsafe OdDbCompoundObjectId* GetImpObj()
    {
      IntPtr unmanagedObject = this.UnmanagedObject;
      void* pointer = unmanagedObject.ToPointer();
      GC.KeepAlive((object) this);
      return (OdDbCompoundObjectId*) pointer;
    }

    /// <summary>
    /// The pointer and the autoDelete flag are passed unchanged to the RXObject base.
    /// </summary>
    internal CompoundObjectId(IntPtr unmanagedObjPtr, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanagedObjPtr, autoDelete)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj)
    {
      // The as-cast yields null both for null and for any other type, so Equals returns false for
      // them. A non-null CompoundObjectId is compared by the == operator.
      CompoundObjectId other = obj as CompoundObjectId;
      if ((object) other == null)
      {
        GC.KeepAlive((object) this);
        return false;
      }
      return this == other;
    }
  }
}
namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Holds the ids and application name given at construction. There are no setters, so they cannot
  /// change afterwards.
  /// </summary>
  public sealed class ProxyResurrectionCompletedEventArgs : EventArgs
  {
    private string m_applicationname;
    private ObjectIdCollection m_ids;

    internal ProxyResurrectionCompletedEventArgs(ObjectIdCollection ids, string applicationname)
    {
      this.m_ids = ids;
      this.m_applicationname = applicationname;
    }

    public string ApplicationName => this.m_applicationname;

    public ObjectIdCollection Ids => this.m_ids;
  }

  /// <summary>
  /// Holds the name of the system variable that is about to change.
  /// </summary>
  public sealed class SystemVariableChangingEventArgs : EventArgs
  {
    private string m_name;

    internal SystemVariableChangingEventArgs(string name) => this.m_name = name;

    public string Name => this.m_name;
  }

  /// <summary>
  /// Pairs the variable name with the changed flag supplied by whoever raises the event.
  /// </summary>
  public sealed class SystemVariableChangedEventArgs : EventArgs
  {
    private bool m_changed;
    private string m_name;

    /// <summary>
    /// MarshalAs U1 marshals the bool as a single byte.
    /// </summary>
    internal SystemVariableChangedEventArgs([MarshalAs(UnmanagedType.U1)] bool changed, string name)
    {
      this.m_changed = changed;
      this.m_name = name;
    }

    public bool Changed
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.m_changed;
      }
    }

    public string Name => this.m_name;
  }
}
namespace Teigha.DatabaseServices
{
  internal sealed partial class DataCellCollectionEnumerator : IEnumerator
  {
    /// <summary>
    /// The collection being walked. The enumerator reads its Count on every MoveNext.
    /// </summary>
    private DataCellCollection m_col;
    private int m_i;

    protected internal DataCellCollectionEnumerator(DataCellCollection collection)
    {
      this.m_col = collection;
      this.m_i = -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool MoveNext()
    {
      // Same index pattern as ColumnsEnumerator. With Count 0, the first call already returns
      // false.
      ++this.m_i;
      bool flag = this.m_i < this.m_col.Count;
      GC.KeepAlive((object) this);
      return flag;
    }

    public void Reset() => this.m_i = -1;
  }
}
namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Edits a DatabaseSummaryInfo's fields in place through property setters. ToDatabaseSummaryInfo
  /// then merges the legacy custom-property dictionary into it and returns the value.
  /// </summary>
  public class DatabaseSummaryInfoBuilder
  {
    /// <summary>
    /// Created only on demand by CustomProperties. While it stays null, ToDatabaseSummaryInfo skips
    /// the merge.
    /// </summary>
    private StringDictionary m_legacy;
    private DatabaseSummaryInfo m_value;

    public DatabaseSummaryInfoBuilder(DatabaseSummaryInfo value) => this.m_value = value;

    public DatabaseSummaryInfoBuilder()
    {
    }

    public DatabaseSummaryInfo ToDatabaseSummaryInfo()
    {
      if (this.m_legacy != null)
      {
        // Creates the custom table lazily, in the same way as CustomPropertyTable.
        if (this.m_value.m_custom == null)
          this.m_value.m_custom = new Dictionary<string, string>();
        // Dictionary.Add throws ArgumentException when a key already exists. That happens for a
        // key already set through CustomPropertyTable, or on a second call of this method with the
        // same legacy entries. StringDictionary stores keys in lowercase, so
        // CustomProperties["Client"] = "A" arrives here as "client" with value "A".
        foreach (DictionaryEntry entry in this.m_legacy)
          this.m_value.m_custom.Add((string) entry.Key, (string) entry.Value);
      }
      GC.KeepAlive((object) this);
      return this.m_value;
    }

    /// <summary>
    /// Each string property reads and writes the matching field of m_value directly, with no
    /// validation.
    /// </summary>
    public string Author
    {
      get => this.m_value.m_author;
      set => this.m_value.m_author = value;
    }

    public string Comments
    {
      get => this.m_value.m_comments;
      set => this.m_value.m_comments = value;
    }

    public string HyperlinkBase
    {
      get => this.m_value.m_hyperlinkBase;
      set => this.m_value.m_hyperlinkBase = value;
    }

    public string Keywords
    {
      get => this.m_value.m_keywords;
      set => this.m_value.m_keywords = value;
    }

    public string LastSavedBy
    {
      get => this.m_value.m_lastSavedBy;
      set => this.m_value.m_lastSavedBy = value;
    }

    public string RevisionNumber
    {
      get => this.m_value.m_revisionNumber;
      set => this.m_value.m_revisionNumber = value;
    }

    public string Subject
    {
      get => this.m_value.m_subject;
      set => this.m_value.m_subject = value;
    }

    public string Title
    {
      get => this.m_value.m_title;
      set => this.m_value.m_title = value;
    }

    /// <summary>
    /// Marked obsolete without the error flag, so using it gives a compiler warning, not an error.
    /// </summary>
    [Obsolete("Use CustomPropertyTable instead")]
    public StringDictionary CustomProperties
    {
      get
      {
        if (this.m_legacy == null)
          this.m_legacy = new StringDictionary();
        return this.m_legacy;
      }
    }

    /// <summary>
    /// Returns the live dictionary, so edits made through it go straight into m_value. Its keys are
    /// compared case-sensitively, unlike those of CustomProperties.
    /// </summary>
    public IDictionary CustomPropertyTable
    {
      get
      {
        if (this.m_value.m_custom == null)
          this.m_value.m_custom = new Dictionary<string, string>();
        return (IDictionary) this.m_value.m_custom;
      }
    }
  }
}
namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Holds eleven security settings and compares them by value. No native pointer is kept.
  /// </summary>
  [Wrapper("SecurityParams")]
  public sealed class SecurityParameters
  {
    private SecurityActions m_actions;
    private SecurityAlgorithm m_algorithm;
    private string m_comment;
    private string m_issuer;
    private uint m_keyLength;
    private string m_password;
    private string m_providerName;
    private uint m_providerType;
    private string m_serialNumber;
    private string m_subject;
    private string m_timeServer;

    public SecurityParameters(string password, string providerName, string subject, string issuer, string serialNumber, string comment, string timeServer, SecurityActions actions, SecurityAlgorithm algorithm, uint keyLength, uint providerType)
    {
      this.m_password = password;
      this.m_providerName = providerName;
      this.m_subject = subject;
      this.m_issuer = issuer;
      this.m_serialNumber = serialNumber;
      this.m_comment = comment;
      this.m_timeServer = timeServer;
      this.m_actions = actions;
      this.m_algorithm = algorithm;
      this.m_keyLength = keyLength;
      this.m_providerType = providerType;
    }

    /// <summary>
    /// Copies from the native struct at fixed byte offsets that follow its layout, not the order of
    /// the fields: actions at 0, password at 4, provider type at 8, provider name at 12, algorithm
    /// at 16, key length at 20, then subject, issuer, serial number, comment and time server at 24
    /// to 40. Each string is copied into a new managed string, so the object does not depend on
    /// native memory afterwards.
    /// </summary>
    internal unsafe SecurityParameters(OdSecurityParams* ptr)
    {
      byte* basePtr = (byte*) ptr;
      this.m_password = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 4)));
      this.m_providerName = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 12)));
      this.m_subject = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 24)));
      this.m_issuer = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 28)));
      this.m_serialNumber = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 32)));
      this.m_comment = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 36)));
      this.m_timeServer = new string((char*) NativeHelpers.GetStringBuffer((OdString*) (basePtr + 40)));
      this.m_actions = (SecurityActions) (*(int*) basePtr);
      this.m_algorithm = (SecurityAlgorithm) (*(int*) (basePtr + 16));
      // A signed int is read and then cast to uint, which keeps the bit pattern unchanged.
      this.m_keyLength = (uint) (*(int*) (basePtr + 20));
      this.m_providerType = (uint) (*(int*) (basePtr + 8));
    }

    /// <summary>
    /// Obsolete with error set to true, so compiling a call fails. The body sets RC4 and a key
    /// length of 40. The strings stay null, and actions and provider type stay zero.
    /// </summary>
    [Obsolete("Use other overloads.", true)]
    public SecurityParameters()
    {
      this.m_algorithm = SecurityAlgorithm.RC4;
      this.m_keyLength = 40U;
    }

    public sealed override int GetHashCode() => base.GetHashCode();

    [return: MarshalAs(UnmanagedType.U1)]
    public sealed override bool Equals(object obj) => this == obj as SecurityParameters;

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(SecurityParameters a, SecurityParameters b)
    {
      // Two nulls are equal and one null is not. The strings are compared by value, ordinally, and
      // all eleven fields must match.
      if ((object) a == null)
        return (object) b == null;
      if ((object) b == null)
        return false;
      return a.m_password == b.m_password && a.m_providerName == b.m_providerName && a.m_subject == b.m_subject && a.m_issuer == b.m_issuer && a.m_serialNumber == b.m_serialNumber && a.m_comment == b.m_comment && a.m_timeServer == b.m_timeServer && a.m_actions == b.m_actions && a.m_algorithm == b.m_algorithm && a.m_keyLength == b.m_keyLength && a.m_providerType == b.m_providerType;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(SecurityParameters a, SecurityParameters b) => !(a == b);

    /// <summary>
    /// Formats the eleven fields in the constructor's parameter order, with the enums in their
    /// default formatting. The provider is handed to string.Format.
    /// </summary>
    public string ToString(IFormatProvider provider)
    {
      string text = string.Format(provider, "({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})", (object) this.m_password, (object) this.m_providerName, (object) this.m_subject, (object) this.m_issuer, (object) this.m_serialNumber, (object) this.m_comment, (object) this.m_timeServer, (object) this.m_actions, (object) this.m_algorithm, (object) this.m_keyLength, (object) this.m_providerType);
      GC.KeepAlive((object) this);
      return text;
    }

    /// <summary>
    /// A null provider makes string.Format use the current culture.
    /// </summary>
    public sealed override string ToString() => this.ToString((IFormatProvider) null);

    public SecurityActions Action
    {
      get => this.m_actions;
      set => this.m_actions = value;
    }

    public SecurityAlgorithm Algorithm
    {
      get => this.m_algorithm;
      set => this.m_algorithm = value;
    }

    public string Comment
    {
      get => this.m_comment;
      set => this.m_comment = value;
    }

    public string Issuer
    {
      get => this.m_issuer;
      set => this.m_issuer = value;
    }

    /// <summary>
    /// The int and uint casts are unchecked. Setting -1 stores 4294967295, which reads back as -1.
    /// A stored 3000000000 reads as -1294967296.
    /// </summary>
    public int KeyLength
    {
      get => (int) this.m_keyLength;
      set => this.m_keyLength = (uint) value;
    }

    public string Password
    {
      get => this.m_password;
      set => this.m_password = value;
    }

    public string ProviderName
    {
      get => this.m_providerName;
      set => this.m_providerName = value;
    }

    /// <summary>
    /// Uses the same unchecked int and uint round trip as KeyLength.
    /// </summary>
    public int ProviderType
    {
      get => (int) this.m_providerType;
      set => this.m_providerType = (uint) value;
    }

    public string SerialNumber
    {
      get => this.m_serialNumber;
      set => this.m_serialNumber = value;
    }

    public string Subject
    {
      get => this.m_subject;
      set => this.m_subject = value;
    }

    public string TimeServer
    {
      get => this.m_timeServer;
      set => this.m_timeServer = value;
    }
  }
}
namespace Teigha.DatabaseServices
{
  [Wrapper("OdDbGraph")]
  public partial class Graph : DisposableWrapper
  {
    /// <summary>
    /// Reads the same UnmanagedObject handle, typed as the native graph pointer.
    /// </summary>
    internal unsafe OdDbGraph* GetImpObj()
    {
      IntPtr unmanagedObject = this.UnmanagedObject;
      void* pointer = unmanagedObject.ToPointer();
      GC.KeepAlive((object) this);
      return (OdDbGraph*) pointer;
    }

    protected internal Graph(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }
  }

  [Wrapper("OdDbXrefGraph")]
  public class XrefGraph : Graph
  {
    /// <summary>
    /// new hides Graph.GetImpObj. Only the pointer type changes; the handle is the same.
    /// </summary>
    internal new unsafe OdDbXrefGraph* GetImpObj()
    {
      IntPtr unmanagedObject = this.UnmanagedObject;
      void* pointer = unmanagedObject.ToPointer();
      GC.KeepAlive((object) this);
      return (OdDbXrefGraph*) pointer;
    }

    internal XrefGraph(IntPtr unmanagedObjPtr, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanagedObjPtr, autoDelete)
    {
    }
  }
}
namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Holds the values of one file dependency entry. The fields are internal and the public
  /// properties are read-only.
  /// </summary>
  [Wrapper("OdFileDependencyInfo")]
  public struct FileDependencyInfo
  {
    internal bool mAffectsGraphics;
    internal int mFileSize;
    internal int mIndex;
    internal bool mIsModified;
    internal string mpFeature;
    internal string mpFileName;
    internal string mpFingerprintGuid;
    internal string mpFoundPath;
    internal string mpFullFileName;
    internal string mpVersionGuid;
    internal int mReferenceCount;
    internal int mTimeStamp;
    /// <summary>
    /// Reads the native struct once. Byte flags become true when they are nonzero. Each string is
    /// copied by new string(char*), which reads up to the first null character. The reference count
    /// is read through GetRefCount. Later changes on the native side do not show up here.
    /// </summary>
    internal unsafe FileDependencyInfo(IntPtr unmanagedPointer)
    {
        OdFileDependencyInfo* infoPtr = (OdFileDependencyInfo*) unmanagedPointer.ToPointer();
        this.mAffectsGraphics = infoPtr->mAffectsGraphics != (byte) 0;
        this.mFileSize = infoPtr->mFileSize;
        this.mIndex = infoPtr->mIndex;
        this.mIsModified = infoPtr->mIsModified != (byte) 0;
        char* pInStr1 = (char*) NativeHelpers.GetStringBuffer((OdString*) &infoPtr->mpFeature);
        this.mpFeature = new string(pInStr1);
        char* pInStr2 = (char*) NativeHelpers.GetStringBuffer((OdString*) &infoPtr->mpFileName);
        this.mpFileName = new string(pInStr2);
        char* pInStr3 = (char*) NativeHelpers.GetStringBuffer((OdString*) &infoPtr->mpFingerprintGuid);
        this.mpFingerprintGuid = new string(pInStr3);
        char* pInStr4 = (char*) NativeHelpers.GetStringBuffer((OdString*) &infoPtr->mpFoundPath);
        this.mpFoundPath = new string(pInStr4);
        char* pInStr5 = (char*) NativeHelpers.GetStringBuffer((OdString*) &infoPtr->mpFullFileName);
        this.mpFullFileName = new string(pInStr5);
        char* pInStr6 = (char*) NativeHelpers.GetStringBuffer((OdString*) &infoPtr->mpVersionGuid);
        this.mpVersionGuid = new string(pInStr6);
        this.mReferenceCount = NativeHelpers.GetRefCount((OdRefCounter*) &infoPtr->mReferenceCount);
        this.mTimeStamp = infoPtr->mTimeStamp;
    }

    public override string ToString() => this.ToString((IFormatProvider)null);

    public string ToString(IFormatProvider provider)
    {
      // The output starts with the full file name, then the file name, found path, fingerprint,
      // version GUID and feature, followed by the flags and numbers.
      return string.Format(provider, "({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})", (object) this.mpFullFileName, (object) this.mpFileName, (object) this.mpFoundPath, (object) this.mpFingerprintGuid, (object) this.mpVersionGuid, (object) this.mpFeature, (object) this.mIsModified, (object) this.mAffectsGraphics, (object) this.mIndex, (object) this.mTimeStamp, (object) this.mFileSize, (object) this.mReferenceCount);
    }

    public string Feature => this.mpFeature;

    public string FileName => this.mpFileName;

    public int FileSize => this.mFileSize;

    public string FingerprintGuid => this.mpFingerprintGuid;

    public string FoundPath => this.mpFoundPath;

    public string FullFileName => this.mpFullFileName;

    public int Index => this.mIndex;

    public bool IsAffectsGraphics => this.mAffectsGraphics;

    public bool IsModified => this.mIsModified;

    public int ReferenceCount => this.mReferenceCount;

    public int TimeStamp => this.mTimeStamp;

    public string VersionGuid => this.mpVersionGuid;
  }
}
namespace Teigha.DatabaseServices
{
  [Wrapper("OdFileDependencyManager")]
  public sealed partial class FileDependencyManager : DisposableWrapper
  {
    internal unsafe OdFileDependencyManager* GetImpObj()
    {
      IntPtr unmanagedObject = this.UnmanagedObject;
      void* pointer = unmanagedObject.ToPointer();
      GC.KeepAlive((object) this);
      return (OdFileDependencyManager*) pointer;
    }

    /// <summary>
    /// Both overloads call the matching three-argument GetEntry with false as the last argument.
    /// </summary>
    public FileDependencyInfo GetEntry(string feature, string fullFileName)
    {
      return this.GetEntry(feature, fullFileName, false);
    }

    public FileDependencyInfo GetEntry(int fdlIndex) => this.GetEntry(fdlIndex, false);
  }
}
namespace Teigha.DatabaseServices
{
  /// <summary>
  /// Wraps a native home view. Its public constructor takes the pointer and the autoDelete flag
  /// directly.
  /// </summary>
  [Wrapper("OdDbHomeView")]
  public class DbHomeView : DisposableWrapper, ICloneable
  {
    public DbHomeView(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete)
      : base(unmanagedPointer, autoDelete)
    {
    }

    public virtual object Clone()
    {
      return (object) null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(object obj) => obj is DbHomeView dbHomeView && (object) this == (object) dbHomeView;

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(DbHomeView lhvw, DbHomeView rhvw) => false;

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(DbHomeView lhvm, DbHomeView rhvw) => false;

    public void ToggleDefaultSettings()
    {
    }

    protected override void DeleteUnmanagedObject()
    {
    }
  }
}
