/*
 * Base view model with a lazily fetched StringResources, property setters by string or by lambda,
 * and two reference-counted busy flags. StartWorking and StartNetworkWorking increment a counter
 * and return a Scope whose disposal decrements it. Only the 0 to 1 and 1 to 0 transitions queue a
 * main-thread update, and that update reads the counter again, so the flag shown to bindings
 * matches the count when the update runs.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;
using Lorvinix.Mobile.ViewModels.Services;
using Lorvinix.Mobile.ViewModels.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq.Expressions;
using System.Resources;
using System.Threading;

namespace Lorvinix.Mobile.ViewModels
{
    public abstract class ViewModelBase : MvxViewModel
    {
        int m_networkWorkingCount;
        bool m_isNetworkWorking;

        int m_workingCount;
        bool m_isWorking;

        private StringResources m_stringResources;

        protected ViewModelBase()
        {
        }

        public StringResources StringResources
        {
            // The first read calls the overridable GetStringResources and caches the result; a
            // null result is not cached, so the next read asks again.
            get { return m_stringResources ?? (m_stringResources = GetStringResources()); }
        }

        public virtual void OnNewRequest(IDictionary<String, String> parameters)
        {
        }

        public virtual void Suspend()
        {
        }

        public virtual void Resume()
        {
        }

        public bool IsNetworkWorking
        {
            get { return m_isNetworkWorking; }
            private set
            {
                SetPropertyField(() => IsNetworkWorking, value, ref m_isNetworkWorking);
            }
        }

        public bool IsWorking
        {
            get { return m_isWorking; }
            private set
            {
                SetPropertyField(() => IsWorking, value, ref m_isWorking);
            }
        }

        protected Scope StartNetworkWorking()
        {
            // Example: two overlapping operations take the count to 1 and then 2, queuing one
            // update; disposing the first leaves 1 and queues nothing, and disposing the second
            // reaches 0 and queues the update that sets IsNetworkWorking false.
            if (Interlocked.Increment(ref m_networkWorkingCount) == 1)
            {
                SafeUpdateIsNetworkWorking();
            }

            return Scope.Create(() =>
            {
                if (Interlocked.Decrement(ref m_networkWorkingCount) == 0)
                {
                    SafeUpdateIsNetworkWorking();
                }
            });
        }

        void SafeUpdateIsNetworkWorking()
        {
            // The property change is raised on the main thread for bindings, whichever thread
            // started or ended the work.
            Dispatcher.RequestMainThreadAction(UpdateIsNetworkWorking);
        }

        protected Scope StartWorking()
        {
            if (Interlocked.Increment(ref m_workingCount) == 1)
            {
                SafeUpdateIsWorking();
            }

            return Scope.Create(() =>
            {
                if (Interlocked.Decrement(ref m_workingCount) == 0)
                {
                    SafeUpdateIsWorking();
                }
            });
        }

        void SafeUpdateIsWorking()
        {
            Dispatcher.RequestMainThreadAction(UpdateIsWorking);
        }

        protected bool SetPropertyField<T>(Expression<Func<T>> property, T newValue, ref T field)
        {
            var propertyName = this.GetPropertyNameFromExpression(property);

            return SetPropertyField(propertyName, newValue, ref field);
        }

        protected bool SetPropertyField<T>(String name, T newValue, ref T field)
        {
            return SetPropertyField(name, newValue, ref field, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// Assigns and raises PropertyChanged only when the comparer finds a difference, and
        /// returns whether it did.
        /// </summary>
        protected bool SetPropertyField<T>(String name, T newValue, ref T field, IEqualityComparer<T> comparer)
        {
            bool changed = !comparer.Equals(field, newValue);

            if (changed)
            {
                field = newValue;

                RaisePropertyChanged(name);
            }

            return changed;
        }

        protected virtual StringResources GetStringResources()
        {
            return Mvx.Resolve<IStringResourcesService>().StringResources;
        }

        void UpdateIsNetworkWorking()
        {
            // Because it reads the live count rather than a captured value, a start and stop close
            // together settle on the final state and may never show true.
            IsNetworkWorking = Thread.VolatileRead(ref m_networkWorkingCount) > 0;
        }

        void UpdateIsWorking()
        {
            IsWorking = Thread.VolatileRead(ref m_workingCount) > 0;
        }
    }
}
