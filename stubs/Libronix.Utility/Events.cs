// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Events, weak subscriptions and property change notification.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Libronix.Utility
{
	public class GenericEventArgs<T> : EventArgs
	{
		public GenericEventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}

	/// <summary>
	/// Adds and removes handlers of one event of a source type, so the event can be passed around.
	/// </summary>
	public sealed class EventInfo<TSource, THandler>
	{
		public EventInfo(Action<TSource, THandler> addHandler, Action<TSource, THandler> removeHandler)
		{
			m_addHandler = addHandler;
			m_removeHandler = removeHandler;
		}

		public void AddHandler(TSource source, THandler handler)
		{
			m_addHandler(source, handler);
		}

		public void RemoveHandler(TSource source, THandler handler)
		{
			m_removeHandler(source, handler);
		}

		private readonly Action<TSource, THandler> m_addHandler;
		private readonly Action<TSource, THandler> m_removeHandler;
	}

	public static class EventInfoUtility
	{
		/// <summary>
		/// Subscribes without keeping the target alive: the handler gets the target while it lives,
		/// and the first event after it is collected removes the subscription. Disposing the
		/// result unsubscribes.
		/// </summary>
		public static Scope WeakSubscribe<TSource, TTarget, TEventArgs>(EventInfo<TSource, EventHandler<TEventArgs>> eventInfo, TSource source, TTarget target, Action<TTarget, object, TEventArgs> handler)
			where TTarget : class
		{
			var weakTarget = new WeakReference<TTarget>(target);
			EventHandler<TEventArgs> proxy = null;
			proxy = (sender, e) =>
			{
				if (weakTarget.TryGetTarget(out var alive))
					handler(alive, sender, e);
				else
					eventInfo.RemoveHandler(source, proxy);
			};
			eventInfo.AddHandler(source, proxy);
			return Scope.Create(() => eventInfo.RemoveHandler(source, proxy));
		}
	}

	public static class EventHandlerUtility
	{
		public static void Raise(this EventHandler handler, object sender)
		{
			if (handler != null)
				handler(sender, EventArgs.Empty);
		}

		public static void Raise<T>(this EventHandler<T> handler, object sender, T e)
		{
			if (handler != null)
				handler(sender, e);
		}

		public static void Raise<T>(this EventHandler<GenericEventArgs<T>> handler, object sender, T value)
		{
			if (handler != null)
				handler(sender, new GenericEventArgs<T>(value));
		}
	}

	public static class NotifyPropertyChangedUtility
	{
		public static void Raise(PropertyChangedEventHandler handler, object sender, string propertyName)
		{
			if (handler != null)
				handler(sender, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// True for the named property and for a change of all properties (null or empty name).
		/// </summary>
		public static bool HasChanged(PropertyChangedEventArgs e, string propertyName)
		{
			return string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName;
		}
	}

	/// <summary>
	/// Raises PropertyChanging and PropertyChanged on the calling thread.
	/// </summary>
	public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged, INotifyPropertyChanging
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Stores the value and raises the events only when it differs; returns whether it did.
		/// </summary>
		protected bool SetPropertyField<T>(string propertyName, T newValue, ref T field)
		{
			if (EqualityComparer<T>.Default.Equals(field, newValue))
				return false;

			RaisePropertyChanging(propertyName);
			field = newValue;
			RaisePropertyChanged(propertyName);
			return true;
		}

		protected void RaisePropertyChanging(string propertyName)
		{
			var handler = PropertyChanging;
			if (handler != null)
				handler(this, new PropertyChangingEventArgs(propertyName));
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			NotifyPropertyChangedUtility.Raise(PropertyChanged, this, propertyName);
		}
	}
}
