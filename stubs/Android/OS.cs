// Stand-in: working replacement of Mono.Android's Android.OS (UI thread Looper/Handler, Bundle, Build), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.OS
{
	/// <summary>
	/// A thread with a message queue; the main looper is the app's UI thread, started on first use.
	/// </summary>
	public sealed class Looper : Java.Lang.Object
	{
		static readonly Stopwatch s_clock = Stopwatch.StartNew();
		static readonly object s_lock = new object();
		static Looper s_main;
		[ThreadStatic] static Looper t_current;

		readonly List<Message> m_queue = new List<Message>();
		readonly Thread m_thread;
		Looper(string name)
		{
			SynchronizationContext = new LooperSynchronizationContext(this);
			m_thread = new Thread(Loop) { Name = name, IsBackground = true };
			m_thread.Start();
		}

		/// <summary>
		/// The main looper here is a background thread named "main", started on the first read of
		/// this property; on Android it is the process's main thread, prepared at startup.
		/// </summary>
		public static Looper MainLooper
		{
			get
			{
				lock (s_lock)
					return s_main ?? (s_main = new Looper("main"));
			}
		}

		public static Looper MyLooper() => t_current;

		internal SynchronizationContext SynchronizationContext { get; }

		internal bool IsCurrentThread => Thread.CurrentThread == m_thread;

		internal void Enqueue(Action action, long delayMillis)
		{
			lock (m_queue)
			{
				var message = new Message { When = s_clock.ElapsedMilliseconds + System.Math.Max(0, delayMillis), Action = action };
				int index = m_queue.FindIndex(x => x.When > message.When);
				m_queue.Insert(index < 0 ? m_queue.Count : index, message);
				Monitor.PulseAll(m_queue);
			}
		}

		/// <summary>
		/// Runs the action on this looper's thread and waits for it; its exception is rethrown here.
		/// </summary>
		internal void Invoke(Action action)
		{
			if (IsCurrentThread)
			{
				action();
				return;
			}

			ExceptionDispatchInfo error = null;
			using (var done = new ManualResetEventSlim())
			{
				Enqueue(() =>
				{
					try
					{
						action();
					}
					catch (System.Exception ex)
					{
						error = ExceptionDispatchInfo.Capture(ex);
					}
					finally
					{
						done.Set();
					}
				}, 0);
				done.Wait();
			}
			error?.Throw();
		}

		void Loop()
		{
			t_current = this;
			System.Threading.SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
			while (true)
			{
				Message next;
				lock (m_queue)
				{
					while (m_queue.Count == 0 || m_queue[0].When > s_clock.ElapsedMilliseconds)
						Monitor.Wait(m_queue, m_queue.Count == 0 ? Timeout.Infinite : (int) System.Math.Max(1, m_queue[0].When - s_clock.ElapsedMilliseconds));
					next = m_queue[0];
					m_queue.RemoveAt(0);
				}

				try
				{
					next.Action();
				}
				catch (System.Exception ex)
				{
					Device.Crash(ex);
				}
			}
		}

		sealed class Message
		{
			public long When;
			public Action Action;
		}

		sealed class LooperSynchronizationContext : SynchronizationContext
		{
			readonly Looper m_looper;
			public LooperSynchronizationContext(Looper looper) => m_looper = looper;
			public override void Post(SendOrPostCallback d, object state) => m_looper.Enqueue(() => d(state), 0);
			public override void Send(SendOrPostCallback d, object state) => m_looper.Invoke(() => d(state));
			public override SynchronizationContext CreateCopy() => this;
		}
	}

	/// <summary>
	/// Posts work to a looper's queue, now or after a delay.
	/// </summary>
	public class Handler : Java.Lang.Object
	{
		readonly Looper m_looper;

		public Handler()
			: this(Looper.MyLooper() ?? throw new Android.Util.AndroidRuntimeException("Can't create handler inside thread that has not called Looper.prepare()"))
		{
		}

		public Handler(Looper looper) => m_looper = looper;
		public bool Post(Action action) => PostDelayed(action, 0);

		/// <summary>
		/// Always returns true, where Android's returns false once the looper is quitting; this
		/// looper has no quit, so its loop never ends.
		/// </summary>
		public bool PostDelayed(Action action, long delayMillis)
		{
			m_looper.Enqueue(action, delayMillis);
			return true;
		}
	}

	public interface IParcelable : Android.Runtime.IJavaObject
	{
	}

	public interface IBinder : Android.Runtime.IJavaObject
	{
	}

	public class Binder : Java.Lang.Object, IBinder
	{
	}

	/// <summary>
	/// A string-keyed map of values.
	/// </summary>
	public sealed class Bundle : Java.Lang.Object, IParcelable
	{
		readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

		public ICollection<string> KeySet() => m_values.Keys;
		public object Get(string key) => m_values.TryGetValue(key, out var value) ? value : null;

		internal void Put(string key, object value) => m_values[key] = value;

		T Get<T>(string key, T defaultValue)
		{
			return m_values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
		}

		public void PutString(string key, string value) => Put(key, value);
		public string GetString(string key) => Get<string>(key, null);
		public void PutInt(string key, int value) => Put(key, value);
		public int GetInt(string key) => Get(key, 0);
		public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
		public void PutStringArray(string key, string[] value) => Put(key, value);
		public string[] GetStringArray(string key) => Get<string[]>(key, null);
		/// <summary>
		/// Lists only the keys, where Android's Bundle also prints each value.
		/// </summary>
		public override string ToString() => "Bundle[" + string.Join(", ", m_values.Keys) + "]";
	}

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => Device.SdkInt;
		}
	}

	public enum BuildVersionCodes
	{
		JellyBean = 16,
		JellyBeanMr1 = 17,
		Lollipop = 21,
		UpsideDownCake = 34,
	}
}
