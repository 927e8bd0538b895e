// Stand-in for the C++/CLI runtime's start-up helpers (<CrtImplementationDetails>, imported by the Module1 slices as namespace q)
// that the mixed-mode TD_Mgd assembly carries; not the real product. Only what the slices call.
using System;

namespace q
{
    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, object nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public object NestedException { get; }
    }

    // Runs the registered handlers when the application domain unloads.
    internal class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal void AddHandler(EventHandler handler)
        {
            AppDomain.CurrentDomain.DomainUnload += handler;
        }
    }

    internal enum Progress { NotStarted, Started }
}
