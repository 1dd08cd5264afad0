/*
 * Runs actions on a chosen dispatcher, defaulting to the constructing thread's dispatcher at
 * SystemIdle priority.
 */
using System;
using System.Windows.Threading;

namespace XamPivotGridXampl
{
    public class GuiHelper
    {
        private readonly DispatcherPriority _priority;
        private readonly Dispatcher _dispatcher;

        public GuiHelper()
            : this(Dispatcher.CurrentDispatcher)
        {
        }

        public GuiHelper(Dispatcher dispatcher)
            : this(dispatcher, DispatcherPriority.SystemIdle)
        {
        }

        public GuiHelper(Dispatcher dispatcher, DispatcherPriority priority)
        {
            _dispatcher = dispatcher;
            _priority = priority;
        }

        /// <summary>
        /// On the dispatcher's thread the action runs at once. From any other thread it is queued
        /// and TryInvoke returns without waiting, so the action's exceptions surface on the
        /// dispatcher thread.
        /// </summary>
        public void TryInvoke(Action action)
        {
            if (_dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                _dispatcher.BeginInvoke(action, _priority);
            }
        }
    }
}
