// Stand-in: working replacement of MvvmCross 3 weak event subscriptions (Cirrious.CrossCore.WeakSubscription), written from its callers in this repo.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Cirrious.CrossCore.Core;

namespace Cirrious.CrossCore.WeakSubscription
{
	/// <summary>
	/// Subscribes to an event of the source while holding the handler's target only weakly: the
	/// source keeps this subscription alive, the subscription does not keep the subscriber alive.
	/// Once the subscriber is collected, the next event removes the subscription. Dispose
	/// unsubscribes.
	/// </summary>
	public class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable where TSource : class
	{
		readonly WeakReference m_targetReference;
		readonly MethodInfo m_method;
		readonly WeakReference m_sourceReference;
		readonly EventInfo m_eventInfo;
		Delegate m_ourHandler;

		protected MvxWeakEventSubscription(TSource source, string eventName, EventHandler<TEventArgs> targetEventHandler)
			: this(source, typeof(TSource).GetEvent(eventName), targetEventHandler)
		{
		}

		protected MvxWeakEventSubscription(TSource source, EventInfo eventInfo, EventHandler<TEventArgs> targetEventHandler)
		{
			if (source == null)
				throw new ArgumentNullException(nameof(source));
			if (eventInfo == null)
				throw new ArgumentException("Event not found on " + source.GetType().Name, nameof(eventInfo));
			m_targetReference = new WeakReference(targetEventHandler.Target);
			m_method = targetEventHandler.GetMethodInfo();
			m_sourceReference = new WeakReference(source);
			m_eventInfo = eventInfo;
			m_ourHandler = CreateEventHandler();
			eventInfo.AddEventHandler(source, m_ourHandler);
		}

		/// <summary>
		/// Creates the delegate attached to the event; by default one of the event's own handler type
		/// that calls <see cref="OnSourceEvent"/>.
		/// </summary>
		protected virtual Delegate CreateEventHandler()
		{
			MethodInfo method = typeof(MvxWeakEventSubscription<TSource, TEventArgs>).GetMethod(nameof(OnSourceEvent), BindingFlags.Instance | BindingFlags.NonPublic);
			return Delegate.CreateDelegate(m_eventInfo.EventHandlerType, this, method);
		}

		protected virtual void OnSourceEvent(object sender, TEventArgs e)
		{
			object target = m_targetReference.Target;
			if (target == null && !m_method.IsStatic)
			{
				Dispose();
				return;
			}
			m_method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new object[] { sender, e }, null);
		}

		public void Dispose()
		{
			object source = m_sourceReference.Target;
			if (m_ourHandler != null && source != null)
				m_eventInfo.RemoveEventHandler(source, m_ourHandler);
			m_ourHandler = null;
		}
	}

	public class MvxGeneralEventSubscription : MvxWeakEventSubscription<object, EventArgs>
	{
		public MvxGeneralEventSubscription(object source, EventInfo eventInfo, EventHandler<EventArgs> eventHandler)
			: base(source, eventInfo, eventHandler)
		{
		}
	}

	public class MvxValueEventSubscription<T> : MvxWeakEventSubscription<object, MvxValueEventArgs<T>>
	{
		public MvxValueEventSubscription(object source, EventInfo eventInfo, EventHandler<MvxValueEventArgs<T>> eventHandler)
			: base(source, eventInfo, eventHandler)
		{
		}
	}

	public class MvxNotifyPropertyChangedEventSubscription : MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs>
	{
		public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
			: base(source, nameof(INotifyPropertyChanged.PropertyChanged), eventHandler)
		{
		}
	}

	/// <summary>
	/// Passes on only changes of one property (and "everything changed", a null or empty name).
	/// </summary>
	public class MvxNamedNotifyPropertyChangedEventSubscription<T> : MvxNotifyPropertyChangedEventSubscription
	{
		readonly string m_propertyName;

		public MvxNamedNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, Expression<Func<T>> property, EventHandler<PropertyChangedEventArgs> eventHandler)
			: base(source, eventHandler)
		{
			m_propertyName = source.GetPropertyNameFromExpression(property);
		}

		protected override void OnSourceEvent(object sender, PropertyChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == m_propertyName)
				base.OnSourceEvent(sender, e);
		}
	}

	public static class MvxWeakSubscriptionExtensionMethods
	{
		public static MvxNotifyPropertyChangedEventSubscription WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
		{
			return new MvxNotifyPropertyChangedEventSubscription(source, eventHandler);
		}

		public static MvxNamedNotifyPropertyChangedEventSubscription<T> WeakSubscribe<T>(this INotifyPropertyChanged source, Expression<Func<T>> property, EventHandler<PropertyChangedEventArgs> eventHandler)
		{
			return new MvxNamedNotifyPropertyChangedEventSubscription<T>(source, property, eventHandler);
		}

		public static MvxGeneralEventSubscription WeakSubscribe(this EventInfo eventInfo, object source, EventHandler<EventArgs> eventHandler)
		{
			return new MvxGeneralEventSubscription(source, eventInfo, eventHandler);
		}

		public static MvxValueEventSubscription<T> WeakSubscribe<T>(this EventInfo eventInfo, object source, EventHandler<MvxValueEventArgs<T>> eventHandler)
		{
			return new MvxValueEventSubscription<T>(source, eventInfo, eventHandler);
		}
	}
}
