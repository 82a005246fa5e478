// Stand-in: working replacement of MvvmCross 3 platform and view plumbing (Cirrious.MvvmCross.Platform, Cirrious.MvvmCross.Views), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Views
{
	/// <summary>
	/// Shows view models and runs work on the main (UI) thread.
	/// </summary>
	public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
	{
		bool ShowViewModel(MvxViewModelRequest request);
		bool ChangePresentation(MvxPresentationHint hint);
	}

	public interface IMvxViewPresenter
	{
		void Show(MvxViewModelRequest request);
		void ChangePresentation(MvxPresentationHint hint);
	}
}

namespace Cirrious.MvvmCross.Platform
{
	/// <summary>
	/// Start-up of MvvmCross: a fresh IoC container, the platform's services, the view dispatcher
	/// (registered as IMvxViewDispatcher and IMvxMainThreadDispatcher), the view model loader, then
	/// the app (registered as IMvxApplication and initialized).
	/// </summary>
	public abstract class MvxSetup
	{
		public virtual void Initialize()
		{
			InitializePrimary();
			InitializeSecondary();
		}

		public virtual void InitializePrimary()
		{
			MvxSimpleIoCContainer.Initialize();
			InitializeFirstChance();
			InitializePlatformServices();
		}

		public virtual void InitializeSecondary()
		{
			IMvxViewDispatcher dispatcher = CreateViewDispatcher();
			Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			IMvxApplication app = CreateApp();
			Mvx.RegisterSingleton<IMvxApplication>(app);
			app.Initialize();
			InitializeLastChance();
		}

		protected abstract IMvxApplication CreateApp();

		protected abstract IMvxViewDispatcher CreateViewDispatcher();

		protected virtual void InitializeFirstChance()
		{
		}

		protected virtual void InitializePlatformServices()
		{
		}

		protected virtual void InitializeLastChance()
		{
		}
	}

	public enum MvxLifetimeEvent
	{
		Launching,
		ActivatedFromMemory,
		ActivatedFromDisk,
		Deactivated,
		Closing,
	}

	public class MvxLifetimeEventArgs : EventArgs
	{
		public MvxLifetimeEventArgs(MvxLifetimeEvent lifetimeEvent)
		{
			LifetimeEvent = lifetimeEvent;
		}

		public MvxLifetimeEvent LifetimeEvent { get; private set; }
	}

	public interface IMvxLifetime
	{
		event EventHandler<MvxLifetimeEventArgs> LifetimeChanged;
	}

	public abstract class MvxLifetimeMonitor : IMvxLifetime
	{
		public event EventHandler<MvxLifetimeEventArgs> LifetimeChanged;

		protected void FireLifetimeChange(MvxLifetimeEvent which)
		{
			LifetimeChanged?.Invoke(this, new MvxLifetimeEventArgs(which));
		}
	}

	public static class MvxSimplePropertyDictionaryExtensionMethods
	{
		/// <summary>
		/// Turns an object's public properties of simple types (strings, numbers, enums, ...) into
		/// invariant strings; a string dictionary is copied; null gives null.
		/// </summary>
		public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
		{
			if (input == null)
				return null;
			if (input is IDictionary<string, string> dictionary)
				return new Dictionary<string, string>(dictionary);
			return input.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(x => x.CanRead && x.GetIndexParameters().Length == 0 && MvxSimpleTypes.IsSimple(x.PropertyType))
				.ToDictionary(x => x.Name, x => MvxSimpleTypes.ToText(x.GetValue(input)));
		}
	}

	/// <summary>
	/// The conversions between simple values and the strings of bundles and requests.
	/// </summary>
	internal static class MvxSimpleTypes
	{
		public static bool IsSimple(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(decimal) || type == typeof(Guid) ||
				type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan);
		}

		public static string ToText(object value)
		{
			if (value is DateTime dateTime)
				return dateTime.ToString("O", CultureInfo.InvariantCulture);
			if (value is DateTimeOffset dateTimeOffset)
				return dateTimeOffset.ToString("O", CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Null (or, for a nullable, empty) text gives the type's default value.
		/// </summary>
		public static object Parse(string text, Type type)
		{
			Type underlying = Nullable.GetUnderlyingType(type);
			if (text == null || (underlying != null && text.Length == 0))
				return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
			type = underlying ?? type;
			try
			{
				if (type == typeof(string))
					return text;
				if (type.IsEnum)
					return Enum.Parse(type, text, true);
				if (type == typeof(Guid))
					return Guid.Parse(text);
				if (type == typeof(DateTime))
					return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				if (type == typeof(DateTimeOffset))
					return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
				if (type == typeof(TimeSpan))
					return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			}
			catch (FormatException exception)
			{
				throw new MvxException(exception, "Cannot read '{0}' as {1}", text, type.Name);
			}
		}

		/// <summary>
		/// Looks the name up exactly, then ignoring case.
		/// </summary>
		public static bool TryGetValue(IDictionary<string, string> data, string name, out string value)
		{
			if (data.TryGetValue(name, out value))
				return true;
			foreach (KeyValuePair<string, string> pair in data)
			{
				if (string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
				{
					value = pair.Value;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Creates an instance of the type and sets its writable simple properties found in data.
		/// </summary>
		public static object ReadObject(IDictionary<string, string> data, Type type)
		{
			object result = Activator.CreateInstance(type);
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				string text;
				if (property.CanWrite && IsSimple(property.PropertyType) && TryGetValue(data, property.Name, out text))
					property.SetValue(result, Parse(text, property.PropertyType));
			}
			return result;
		}
	}
}
