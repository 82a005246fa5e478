/*
 * Calls a subclass's Run method again and again on a long-running task, waiting a fixed delay
 * between passes, until it is cancelled. Start swaps in a new cancellation source under a lock and
 * cancels the old one, so an earlier loop is told to stop. Stop cancels the current source.
 * Cancellation ends the loop quietly, while any other exception is logged and also ends it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Libronix.Utility.Logging;

namespace Lorvinix.Mobile
{
	public abstract class RepeatingJob
	{
		static readonly Logger Log = LogManager.GetLogger(typeof(RepeatingJob).Name);

		readonly TimeSpan m_delay;
		readonly object m_lockObject = new object();

		CancellationTokenSource m_cancellationTokenSource;

		protected RepeatingJob(TimeSpan delay)
		{
			m_delay = delay;
		}

		public async Task Start()
		{
			var token = await GetCancellationToken().ConfigureAwait(false);

			// The started task is not awaited, so Start returns as soon as the new token exists.
			Task.Factory.StartNew(() => RunUntilCancelled(token), token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
		}

		public Task Stop()
		{
			return Task.Run(() =>
			{
				lock (m_lockObject)
				{
					if (m_cancellationTokenSource != null)
						m_cancellationTokenSource.Cancel();
				}
			});
		}

		Task<CancellationToken> GetCancellationToken()
		{
			return Task.Run(() =>
			{
				lock (m_lockObject)
				{
					if (m_cancellationTokenSource != null)
						m_cancellationTokenSource.Cancel();

					m_cancellationTokenSource = new CancellationTokenSource();

					return m_cancellationTokenSource.Token;
				}
			});
		}

		protected abstract Task Run(CancellationToken token);

		async void RunUntilCancelled(CancellationToken token)
		{
			try
			{
				while (true)
				{
					await Run(token).ConfigureAwait(false);

					// Cancelling during the wait throws TaskCanceledException, which is caught
					// below and ends the loop.
					await Task.Delay(m_delay, token).ConfigureAwait(false);
				}
			}
			catch (TaskCanceledException)
			{
				// Don't care
			}
			catch (Exception ex)
			{
				Log.Error("{0}", ex);
			}
		}
	}
}
