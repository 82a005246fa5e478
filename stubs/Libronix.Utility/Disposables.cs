// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Scopes and disposables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Libronix.Utility
{
	/// <summary>
	/// Runs an action when disposed; every Dispose runs it again.
	/// </summary>
	public sealed class Scope : IDisposable
	{
		private Scope(Action dispose)
		{
			m_dispose = dispose;
		}

		public static Scope Create(Action dispose)
		{
			return new Scope(dispose);
		}

		public void Dispose()
		{
			m_dispose();
		}

		private readonly Action m_dispose;
	}

	/// <summary>
	/// A value that holds for the length of a scope: SetValue gives a scope that puts the old value back.
	/// </summary>
	public sealed class Scoped<T>
	{
		public T Value { get; private set; }

		public Scope SetValue(T value)
		{
			T old = Value;
			Value = value;
			return Scope.Create(() => Value = old);
		}
	}

	/// <summary>
	/// Disposes the added items together, the last added first.
	/// </summary>
	public sealed class Disposables : IDisposable, IEnumerable<IDisposable>
	{
		public void Add(IDisposable disposable)
		{
			m_items.Add(disposable);
		}

		public void Dispose()
		{
			for (int i = m_items.Count - 1; i >= 0; i--)
				m_items[i].Dispose();
			m_items.Clear();
		}

		public IEnumerator<IDisposable> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private readonly List<IDisposable> m_items = new List<IDisposable>();
	}

	public static class DisposableUtility
	{
		/// <summary>
		/// Disposes the object, if any, and sets the reference to null.
		/// </summary>
		public static void Dispose<T>(ref T disposable) where T : class, IDisposable
		{
			var value = Interlocked.Exchange(ref disposable, null);
			if (value != null)
				value.Dispose();
		}
	}
}
