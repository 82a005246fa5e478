/*
 * Commands whose CanExecuteChanged subscribers are kept in a pluggable helper. OurMvxCommandBase
 * takes an IOurMvxCommandHelper from the Mvx container and falls back to the strong helper, which
 * holds ordinary delegate references. The weak helper holds only WeakReferences, so subscribing
 * does not by itself keep a handler alive. Both command classes wrap an execute action with an
 * optional predicate, and Execute runs the action only when CanExecute returns true.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lorvinix.Mobile.ViewModels;

namespace Lorvinix.Mobile.ViewModels
{
    public class OurMvxStrongCommandHelper : IOurMvxCommandHelper
    {
        public OurMvxStrongCommandHelper()
        {
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged(object sender)
        {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call cannot leave a null delegate to invoke.
            EventHandler eventHandler = CanExecuteChanged;
            
            if (eventHandler != null)
            {
                eventHandler(sender, EventArgs.Empty);
            }
        }
    }

    public class OurMvxWeakCommandHelper : IOurMvxCommandHelper
    {
        /// <summary>
        /// Dead entries stay in this list until the next raise prunes them.
        /// </summary>
        readonly List<WeakReference> m_eventHandlers = new List<WeakReference>();

        public OurMvxWeakCommandHelper()
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add { m_eventHandlers.Add(new WeakReference(value)); }
            remove
            {
                // Removes only the first live entry equal to the handler; the break is required
                // because removing inside the foreach would make the next iteration throw.
                foreach (WeakReference weakReference in m_eventHandlers)
                {
                    if (weakReference.IsAlive && (EventHandler)weakReference.Target == value)
                    {
                        m_eventHandlers.Remove(weakReference);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of live handlers so that handlers which subscribe or unsubscribe while
        /// being raised do not change the list being iterated, then drops the collected references.
        /// </summary>
        IEnumerable<EventHandler> SafeCopyEventHandlerList()
        {
            List<EventHandler> eventHandlers = new List<EventHandler>();
            List<WeakReference> deadReferences = new List<WeakReference>();

            foreach (WeakReference weakReference in m_eventHandlers)
            {
                if (weakReference.IsAlive)
                {
                    EventHandler eventHandler = (EventHandler)weakReference.Target;

                    // The target can be collected between the IsAlive check and this read, so null
                    // is checked again.
                    if (eventHandler != null)
                    {
                        eventHandlers.Add(eventHandler);
                    }
                }
                else
                {
                    deadReferences.Add(weakReference);
                }
            }

            foreach (WeakReference weakReference in deadReferences)
            {
                m_eventHandlers.Remove(weakReference);
            }

            return eventHandlers;
        }

        public void RaiseCanExecuteChanged(object sender)
        {
            // We're careful not to hold onto any strong references between each CanExecuteChanged raise.  This way
            // if the caller of a CanExecuteChanged event handler releases their references, the memory is freed
            // immediately, which helps us process the maximum amount of memory.

            IEnumerable<EventHandler> eventHandlers = SafeCopyEventHandlerList();

            foreach (EventHandler eventHandler in eventHandlers)
            {
                eventHandler(sender, EventArgs.Empty);
            }
        }
    }

    public class OurMvxCommandBase
    {
        readonly IOurMvxCommandHelper m_commandHelper;

        /// <summary>
        /// The helper is chosen once per command; registering IOurMvxCommandHelper in the container
        /// before commands are created switches all later commands to it.
        /// </summary>
        public OurMvxCommandBase()
        {
            if (!Mvx.TryResolve(out m_commandHelper))
            {
                m_commandHelper = new OurMvxStrongCommandHelper();
            }
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                m_commandHelper.CanExecuteChanged += value;
            }

            remove
            {
                m_commandHelper.CanExecuteChanged -= value;
            }
        }

        public void RaiseCanExecuteChanged()
        {
            m_commandHelper.RaiseCanExecuteChanged(this);
        }
    }

    [Obsolete]
    public class OurMvxCommand : OurMvxCommandBase, IMvxCommand
    {
        private readonly Func<bool> m_canExecute;
        private readonly Action m_execute;

        public OurMvxCommand(Action execute)
            : this(execute, null)
        {
        }

        public OurMvxCommand(Action execute, Func<bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command can always run.
            return m_canExecute == null || m_canExecute();
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }

        public void Execute(object parameter)
        {
            // When the predicate says no, the call is ignored without error.
            if (CanExecute(parameter))
            {
                m_execute();
            }
        }

        public void Execute()
        {
            Execute(null);
        }
    }

    [Obsolete]
    public class OurMvxCommand<T> : OurMvxCommandBase, IMvxCommand
    {
        private readonly Func<T, bool> m_canExecute;
        private readonly Action<T> m_execute;

        public OurMvxCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        public OurMvxCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        /// <summary>
        /// The object parameter is cast to T; the parameterless overloads pass null.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return m_canExecute == null || m_canExecute((T)parameter);
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                m_execute((T)parameter);
            }
        }

        public void Execute()
        {
            Execute(null);
        }
    }
}
