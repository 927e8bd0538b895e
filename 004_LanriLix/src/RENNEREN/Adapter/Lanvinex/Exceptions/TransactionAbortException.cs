using System;

namespace RENNEREN.Adapter.Lanvinex.Exceptions
{
    /// <summary>
    /// 事务组中止
    /// </summary>
    public class TransactionAbortException : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TransactionAbortException() { }
    }
}
