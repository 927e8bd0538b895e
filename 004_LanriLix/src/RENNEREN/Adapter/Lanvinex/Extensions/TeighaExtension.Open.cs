using System;
using Teigha.DatabaseServices;

namespace RENNEREN.Adapter.Lanvinex.Extensions
{
    internal static partial class TeighaExtension
    {
        /// <summary>
        /// 지정한 (중첩) 트랜잭션에서 객체를 T로 열어 메서드를 실행하고, 끝나면 Dispose한다. T가 아닌 객체는 건너뛴다.
        /// <para>호출 방법 id.Open&lt;T&gt;(ta, obj => {...});</para>
        /// </summary>
        public static void Open<T>(this ObjectId source, Transaction transaction, Action<T> action, OpenMode mode = OpenMode.ForRead, bool openErased = false, bool forceOpenOnLockedLayer = false)
        {
            source.Open(transaction, (DBObject obj) =>
            {
                if (obj is T typed)
                    action?.Invoke(typed);
            }, mode, openErased, forceOpenOnLockedLayer);
        }
    }
}
