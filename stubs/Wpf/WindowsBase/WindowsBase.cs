// Stand-in for WPF's WindowsBase at run time on Mono (not the real product): only the members 004's code reaches.
// Mono's own WindowsBase predates Dispatcher.Invoke(Action, DispatcherPriority). There is no message loop here:
// the dispatcher of a thread runs what it is given at once, on the calling thread.
using System;

namespace System.Windows.Threading
{
    public enum DispatcherPriority { Invalid = -1, Inactive = 0, SystemIdle, ApplicationIdle, ContextIdle, Background, Input, Loaded, Render, DataBind, Normal, Send }

    public sealed class Dispatcher
    {
        [ThreadStatic] static Dispatcher current;

        public static Dispatcher CurrentDispatcher => current ?? (current = new Dispatcher());

        public void Invoke(Action callback, DispatcherPriority priority) => callback();
    }
}
