/*
 * Guards a flag with a monitor. WhenNotSet blocks while the flag is set, then runs its callback
 * while still holding the lock, so Set from another thread cannot take effect during the callback.
 * Clear wakes every waiter. Set does not pulse, because nothing waits for the flag to become set.
 */
using System;
using System.Threading;

namespace Lorvinix.Mobile.Threading
{
	public sealed class BooleanCondition
	{
		private bool m_isSet;
		private readonly object m_monitorObj = new object();

		public bool IsSet
		{
			get
			{
				Monitor.Enter(m_monitorObj);
				try
				{
					return m_isSet;
				}
				finally
				{
					Monitor.Exit(m_monitorObj);
				}
			}
		}

		public void WhenNotSet(Action action)
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				// The loop rechecks the flag after each wake, since another thread may have called
				// Set again before this one reacquired the lock.
				while (m_isSet)
					Monitor.Wait(m_monitorObj);
				action();
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}

		public T WhenNotSet<T>(Func<T> func)
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				while (m_isSet)
					Monitor.Wait(m_monitorObj);
				return func();
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}

		public void Set()
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				m_isSet = true;
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}

		public void Clear()
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				m_isSet = false;
				Monitor.PulseAll(m_monitorObj);
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}
	}
}
