/*
 * Looks up a file dependency entry in the native manager, either by feature and full file name or
 * by index, and wraps the native record in a FileDependencyInfo. A null native result becomes a
 * KeyNotFound exception carrying the name or index.
 */
#nullable disable
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
  public sealed partial class FileDependencyManager
  {
    public unsafe FileDependencyInfo GetEntry(string feature, string fullFileName, bool useCachedInfo)
    {
      OdFileDependencyInfo* info = NativeModule.FileDependencyEntry(this.GetImpObj(), feature, fullFileName);
      GC.KeepAlive((object) this);
      // KeepAlive comes before the null check so the manager stays reachable through the whole
      // native call.
      if (info == null)
        throw new Teigha.Runtime.Exception(ErrorStatus.KeyNotFound, fullFileName);
      return new FileDependencyInfo(new IntPtr((void*) info));
    }

    public unsafe FileDependencyInfo GetEntry(int fdlIndex, bool useCachedInfo)
    {
      OdFileDependencyInfo* info = NativeModule.FileDependencyEntry(this.GetImpObj(), fdlIndex);
      GC.KeepAlive((object) this);
      if (info == null)
        throw new Teigha.Runtime.Exception(ErrorStatus.KeyNotFound, fdlIndex.ToString());
      return new FileDependencyInfo(new IntPtr((void*) info));
    }
  }
}
