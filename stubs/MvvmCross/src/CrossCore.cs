// Stand-in: working replacement of MvvmCross 3 (Cirrious.CrossCore: IoC, dispatching, converters, exceptions, platform interfaces), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
	/// <summary>
	/// Static entry to the IoC container and to tracing.
	/// </summary>
	public static class Mvx
	{
		public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
		{
			MvxSimpleIoCContainer.Instance.Register(typeof(TInterface), instance, null);
		}

		/// <summary>
		/// The factory runs once, on the first resolve.
		/// </summary>
		public static void RegisterSingleton<TInterface>(Func<TInterface> factory) where TInterface : class
		{
			MvxSimpleIoCContainer.Instance.Register(typeof(TInterface), null, () => factory());
		}

		/// <summary>
		/// TType is constructed (with constructor injection) on the first resolve of TInterface.
		/// </summary>
		public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
		{
			MvxSimpleIoCContainer.Instance.Register(typeof(TInterface), null, () => IocConstruct(typeof(TType)));
		}

		public static T Resolve<T>() where T : class
		{
			object result;
			if (!MvxSimpleIoCContainer.Instance.TryResolve(typeof(T), out result))
				throw new MvxException("Failed to resolve type {0}", typeof(T).FullName);
			return (T) result;
		}

		public static bool TryResolve<T>(out T resolved) where T : class
		{
			object result;
			bool found = MvxSimpleIoCContainer.Instance.TryResolve(typeof(T), out result);
			resolved = (T) result;
			return found;
		}

		/// <summary>
		/// Constructs the type through its public constructor with the most parameters that can all
		/// be resolved from the container.
		/// </summary>
		public static object IocConstruct(Type type)
		{
			foreach (ConstructorInfo constructor in type.GetConstructors().OrderByDescending(x => x.GetParameters().Length))
			{
				ParameterInfo[] parameters = constructor.GetParameters();
				object[] arguments = new object[parameters.Length];
				int index = 0;
				while (index < parameters.Length && MvxSimpleIoCContainer.Instance.TryResolve(parameters[index].ParameterType, out arguments[index]))
					index++;
				if (index == parameters.Length)
					return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
			throw new MvxException("Failed to construct {0}: no public constructor whose parameters can all be resolved", type.FullName);
		}

		public static void TaggedTrace(string tag, string message, params object[] args)
		{
			Trace(MvxTraceLevel.Diagnostic, tag, message, args);
		}

		public static void TaggedError(string tag, string message, params object[] args)
		{
			Trace(MvxTraceLevel.Error, tag, message, args);
		}

		static void Trace(MvxTraceLevel level, string tag, string message, object[] args)
		{
			string text = args == null || args.Length == 0 ? message : string.Format(CultureInfo.InvariantCulture, message, args);
			IMvxTrace trace;
			if (TryResolve(out trace))
				trace.Trace(level, tag, text);
			else
				System.Diagnostics.Debug.WriteLine(level + " " + tag + ": " + text);
		}
	}
}

namespace Cirrious.CrossCore.IoC
{
	/// <summary>
	/// The container behind <see cref="Mvx"/>: one singleton (or singleton factory) per type; a new
	/// registration replaces the old one.
	/// </summary>
	public sealed class MvxSimpleIoCContainer
	{
		static MvxSimpleIoCContainer s_instance;
		readonly Dictionary<Type, Registration> m_registrations = new Dictionary<Type, Registration>();

		public static MvxSimpleIoCContainer Instance
		{
			get
			{
				if (s_instance == null)
					Interlocked.CompareExchange(ref s_instance, new MvxSimpleIoCContainer(), null);
				return s_instance;
			}
		}

		/// <summary>
		/// Replaces the container with an empty one.
		/// </summary>
		public static MvxSimpleIoCContainer Initialize()
		{
			s_instance = new MvxSimpleIoCContainer();
			return s_instance;
		}

		internal void Register(Type type, object instance, Func<object> factory)
		{
			lock (m_registrations)
				m_registrations[type] = new Registration { Instance = instance, Factory = factory };
		}

		internal bool TryResolve(Type type, out object resolved)
		{
			// The lock is re-entrant, so a factory may resolve its own dependencies.
			lock (m_registrations)
			{
				Registration registration;
				if (!m_registrations.TryGetValue(type, out registration))
				{
					resolved = null;
					return false;
				}
				if (registration.Factory != null)
				{
					Func<object> factory = registration.Factory;
					registration.Instance = factory();
					registration.Factory = null;
				}
				resolved = registration.Instance;
				return true;
			}
		}

		sealed class Registration
		{
			public object Instance;
			public Func<object> Factory;
		}
	}
}

namespace Cirrious.CrossCore.Core
{
	public interface IMvxMainThreadDispatcher
	{
		bool RequestMainThreadAction(Action action);
	}

	/// <summary>
	/// Runs work through the registered <see cref="IMvxMainThreadDispatcher"/>.
	/// </summary>
	public abstract class MvxMainThreadDispatchingObject
	{
		protected IMvxMainThreadDispatcher Dispatcher
		{
			get { return Mvx.Resolve<IMvxMainThreadDispatcher>(); }
		}

		/// <summary>
		/// Without a registered dispatcher (no UI) the action runs at once.
		/// </summary>
		protected void InvokeOnMainThread(Action action)
		{
			IMvxMainThreadDispatcher dispatcher;
			if (Mvx.TryResolve(out dispatcher))
				dispatcher.RequestMainThreadAction(action);
			else
				action();
		}
	}

	public class MvxValueEventArgs<T> : EventArgs
	{
		public MvxValueEventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}

	public static class MvxPropertyNameExtensionMethods
	{
		/// <summary>
		/// Gives the member name of a lambda such as () =&gt; Title.
		/// </summary>
		public static string GetPropertyNameFromExpression<T>(this object target, Expression<Func<T>> expression)
		{
			Expression body = expression.Body;
			if (body is UnaryExpression unary)
				body = unary.Operand;
			if (!(body is MemberExpression member))
				throw new ArgumentException("The expression must name a property, as in () => Property", nameof(expression));
			return member.Member.Name;
		}
	}
}

namespace Cirrious.CrossCore.Converters
{
	public interface IMvxValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}

	/// <summary>
	/// Typed converter; a direction that is not overridden throws.
	/// </summary>
	public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Convert(value == null ? default(TFrom) : (TFrom) value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return ConvertBack(value == null ? default(TTo) : (TTo) value, targetType, parameter, culture);
		}

		protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException(GetType().Name + " does not convert");
		}

		protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException(GetType().Name + " does not convert back");
		}
	}

	public abstract class MvxValueConverter<TFrom> : MvxValueConverter<TFrom, object>
	{
	}

	public static class MvxBindingConstant
	{
		/// <summary>
		/// Returned by a converter to leave the binding's target (or source) unchanged.
		/// </summary>
		public static readonly object UnsetValue = new object();
	}
}

namespace Cirrious.CrossCore.Exceptions
{
	public class MvxException : Exception
	{
		public MvxException(string messageFormat, params object[] args)
			: base(Format(messageFormat, args))
		{
		}

		public MvxException(Exception innerException, string messageFormat, params object[] args)
			: base(Format(messageFormat, args), innerException)
		{
		}

		static string Format(string messageFormat, object[] args)
		{
			return args == null || args.Length == 0 ? messageFormat : string.Format(CultureInfo.InvariantCulture, messageFormat, args);
		}
	}
}

namespace Cirrious.CrossCore.Platform
{
	public interface IMvxTextSerializer
	{
		T DeserializeObject<T>(string inputText);
		string SerializeObject(object toSerialise);
	}

	public interface IMvxJsonConverter : IMvxTextSerializer
	{
	}

	public interface IMvxNamedInstanceRegistry<T>
	{
	}

	public enum MvxTraceLevel
	{
		Diagnostic,
		Error,
	}

	/// <summary>
	/// Where <see cref="Mvx.TaggedTrace"/> and <see cref="Mvx.TaggedError"/> write, once registered.
	/// </summary>
	public interface IMvxTrace
	{
		void Trace(MvxTraceLevel level, string tag, string message);
	}
}
