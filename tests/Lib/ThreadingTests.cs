/*
 * Checks timing helpers against real delays: DelayedTaskCaller restarting, cancelling and forcing
 * its call; LimitedInactivityRepeatingJob pausing while the app is inactive; and BooleanCondition
 * and CounterCondition releasing waiters. Time margins allow for scheduler jitter, and conditions
 * are polled with TestHost.WaitUntil.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Libronix.Utility;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Lifecycle;
using Lorvinix.Mobile.Threading;
using Xunit;

namespace BibleScreen.Tests.Lib
{
	public sealed class ThreadingTests
	{
		[Fact]
		public async Task CallSoonRestartsTheDelayAndRunsOnce()
		{
			int calls = 0;
			var stopwatch = new Stopwatch();
			// The stopwatch starts at the second CallSoon and stops inside the callback, so it
			// measures the restarted delay.
			var caller = new DelayedTaskCaller(TimeSpan.FromMilliseconds(500), () => { stopwatch.Stop(); Interlocked.Increment(ref calls); }, TaskScheduler.Default);

			caller.CallSoon();
			await Task.Delay(250);
			stopwatch.Start();
			caller.CallSoon();
			Assert.True(caller.IsPending);
			await TestHost.WaitUntil(() => calls == 1);

			// 450 ms allows for jitter; a first call that had not been restarted would have fired
			// about 250 ms after the restart.
			Assert.True(stopwatch.ElapsedMilliseconds >= 450, stopwatch.ElapsedMilliseconds + " ms");
			Assert.False(caller.IsPending);
			// A further 300 ms with no second call shows the restart replaced the first call
			// instead of adding one.
			await Task.Delay(300);
			Assert.Equal(1, calls);
		}

		[Fact]
		public async Task CancelAndCallNowReplaceThePendingCall()
		{
			int calls = 0;
			var caller = new DelayedTaskCaller(TimeSpan.FromMilliseconds(100), () => Interlocked.Increment(ref calls), TaskScheduler.Default);

			// With nothing pending, CallNowIfPending does nothing.
			caller.CallNowIfPending();
			Assert.Equal(0, calls);
			caller.CallSoon();
			caller.Cancel();
			Assert.False(caller.IsPending);
			caller.CallSoon();
			caller.CallNowIfPending();
			Assert.Equal(1, calls);
			caller.CallSoon();
			// CallNow runs at once and clears the pending call, so the count stays 2 after 400 ms.
			caller.CallNow();
			Assert.Equal(2, calls);
			await Task.Delay(400);
			Assert.Equal(2, calls);
		}

		[Fact]
		public async Task RepeatingJobRunsAtOnceAndRepeatsUntilStopped()
		{
			var job = new CountingJob(TimeSpan.FromMilliseconds(50), null);

			await job.Start();
			await TestHost.WaitUntil(() => job.Runs >= 3);
			await job.Stop();
			// The 100 ms pause lets any run already in flight finish before the count is taken.
			await Task.Delay(100);
			int runs = job.Runs;
			await Task.Delay(300);

			Assert.Equal(runs, job.Runs);
		}

		[Fact]
		public async Task InactiveAppSkipsTheJobAfterItsDelayUntilActivated()
		{
			var lifecycle = new Lifecycle();
			var job = new CountingJob(TimeSpan.FromMilliseconds(200), lifecycle);

			// Started halfway into the delay, so the second run lies well past it.
			await Task.Delay(100);
			await job.Start();
			await Task.Delay(800);
			// 800 ms spans four delays, yet an inactive app allows at most the first run.
			Assert.True(job.Runs <= 1, job.Runs + " runs");
			lifecycle.Activate();
			await TestHost.WaitUntil(() => job.Runs >= 3);
			await job.Stop();
		}

		[Fact]
		public async Task BooleanConditionHoldsWaitersWhileSet()
		{
			var condition = new BooleanCondition();
			condition.Set();
			// The function runs once the condition clears, so reading IsSet there returns false.
			var waiter = Task.Run(() => condition.WhenNotSet(() => condition.IsSet));

			await Task.Delay(100);
			Assert.False(waiter.IsCompleted);
			condition.Clear();

			Assert.False(await waiter.WaitAsync(TimeSpan.FromSeconds(5)));
		}

		[Fact]
		public async Task CounterConditionReleasesWaitersAtZero()
		{
			var counter = new CounterCondition();
			// Decrementing at zero throws instead of going below zero.
			Assert.Throws<InvalidOperationException>(() => counter.Decrement());
			counter.Increment();
			counter.Increment();
			var waiter = Task.Run(() => counter.WhenZero(() => counter.Count));

			counter.Decrement();
			await Task.Delay(100);
			Assert.False(waiter.IsCompleted);
			counter.Decrement();
			Assert.Equal(0u, await waiter.WaitAsync(TimeSpan.FromSeconds(5)));

			counter.Increment();
			var cleared = Task.Run(() => counter.WhenZero(() => counter.Count));
			await Task.Delay(50);
			// Clear drops the count straight to zero and releases the waiter.
			counter.Clear();
			Assert.Equal(0u, await cleared.WaitAsync(TimeSpan.FromSeconds(5)));
		}

		/// <summary>
		/// Counts RunCore calls; a null lifecycle is replaced with an active one, and Interlocked
		/// guards the count against runs on pool threads.
		/// </summary>
		sealed class CountingJob : LimitedInactivityRepeatingJob
		{
			public int Runs;

			public CountingJob(TimeSpan delay, IApplicationLifecycle lifecycle)
				: base(delay, lifecycle ?? new Lifecycle { IsActive = true })
			{
			}

			protected override Task RunCore(CancellationToken token)
			{
				Interlocked.Increment(ref Runs);
				return Task.CompletedTask;
			}
		}

		/// <summary>
		/// A lifecycle whose IsActive can be set directly; Activate sets it and raises
		/// ApplicationActivated so a paused job resumes.
		/// </summary>
		sealed class Lifecycle : IApplicationLifecycle
		{
			public bool IsActive { get; set; }

			public event EventHandler<GenericEventArgs<bool>> ApplicationActivated;
			public event EventHandler ApplicationDeactivated;

			public void Activate()
			{
				IsActive = true;
				ApplicationActivated?.Invoke(this, new GenericEventArgs<bool>(true));
			}
		}
	}
}
