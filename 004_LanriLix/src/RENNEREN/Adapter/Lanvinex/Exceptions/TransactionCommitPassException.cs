namespace RENNEREN.Adapter.Lanvinex.Exceptions
{
    /// <summary>
    /// 退出当前事务组处理，不再继续
    /// </summary>
    public class TransactionCommitPassException : System.Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TransactionCommitPassException() { }
    }
}
