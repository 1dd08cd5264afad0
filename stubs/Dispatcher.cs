// Stand-in for WPF's System.Windows.Threading.Dispatcher (WindowsBase), which doesn't run here:
// a queue per thread, run in priority order by Run() until InvokeShutdown().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace System.Windows.Threading
{
    /// <summary>
    /// Only two priorities, numbered 0 and 1 in this stub, where WPF numbers SystemIdle 1 and
    /// Background 4 among many; their relative order matches, Background first.
    /// </summary>
    public enum DispatcherPriority
    {
        SystemIdle,
        Background
    }

    public class Dispatcher
    {
        [ThreadStatic]
        private static Dispatcher _current;

        private readonly Thread _thread = Thread.CurrentThread;
        private readonly List<Tuple<DispatcherPriority, Delegate, object[]>> _queue = new List<Tuple<DispatcherPriority, Delegate, object[]>>();
        private bool _shutdown;

        public static Dispatcher CurrentDispatcher
        {
            get { return _current ?? (_current = new Dispatcher()); }
        }

        public bool CheckAccess()
        {
            return Thread.CurrentThread == _thread;
        }

        /// <summary>
        /// Returns nothing in this stub, while WPF's BeginInvoke returns a DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args)
        {
            lock (_queue)
            {
                _queue.Add(Tuple.Create(priority, method, args));
                Monitor.Pulse(_queue);
            }
        }

        public void InvokeShutdown()
        {
            lock (_queue)
            {
                _shutdown = true;
                Monitor.Pulse(_queue);
            }
        }

        // Runs the current thread's queue until InvokeShutdown() or an operation throws; the thread then gets a new dispatcher.
        public static void Run()
        {
            var dispatcher = CurrentDispatcher;
            try
            {
                while (true)
                {
                    Tuple<DispatcherPriority, Delegate, object[]> operation;
                    lock (dispatcher._queue)
                    {
                        while (!dispatcher._shutdown && dispatcher._queue.Count == 0)
                        {
                            Monitor.Wait(dispatcher._queue);
                        }
                        if (dispatcher._shutdown)
                        {
                            return;
                        }
                        operation = dispatcher._queue.OrderByDescending(o => o.Item1).First();
                        dispatcher._queue.Remove(operation);
                    }
                    operation.Item2.Method.Invoke(operation.Item2.Target, BindingFlags.DoNotWrapExceptions, null, operation.Item3, null);
                }
            }
            finally
            {
                _current = null;
            }
        }
    }
}
