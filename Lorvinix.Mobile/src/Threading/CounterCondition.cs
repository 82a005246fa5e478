/*
 * Guards an unsigned counter with a monitor. WhenZero blocks until the count is zero and runs its
 * callback under the lock, so no Increment can take effect while it runs. Decrement and Clear wake
 * all waiters. Increment does not, because waiters wait only for zero.
 */
using System;
using System.Threading;

namespace Lorvinix.Mobile.Threading
{
	public sealed class CounterCondition
	{
		private uint m_count;
		private readonly object m_monitorObj = new object();

		public uint Count
		{
			get
			{
				Monitor.Enter(m_monitorObj);
				try
				{
					return m_count;
				}
				finally
				{
					Monitor.Exit(m_monitorObj);
				}
			}
		}

		public void WhenZero(Action action)
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				// Waiters woken while the count is still nonzero go back to waiting; only a count
				// of zero lets the callback run.
				while (m_count != 0)
					Monitor.Wait(m_monitorObj);
				action();
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}

		public T WhenZero<T>(Func<T> func)
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				while (m_count != 0)
					Monitor.Wait(m_monitorObj);
				return func();
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}

		public void Increment()
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				m_count++;
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}
		public void Decrement()
		{
			Monitor.Enter(m_monitorObj);
			try
			{
				// The check runs before any change, so the count is left intact instead of
				// wrapping to 4294967295.
				if (m_count == 0)
					throw new InvalidOperationException();
				m_count--;
				// Every decrement wakes all waiters, even when the count is still nonzero. For
				// example, going from 2 to 1 wakes them only to wait again, and going from 1 to 0
				// lets them run.
				Monitor.PulseAll(m_monitorObj);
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
				// Resets to zero whatever the count was, releasing every WhenZero waiter at once.
				m_count = 0;
				Monitor.PulseAll(m_monitorObj);
			}
			finally
			{
				Monitor.Exit(m_monitorObj);
			}
		}
	}
}
