// Stand-in: working replacement of MvvmCross 3 Android data binding (the MvxBind layout attribute) and of the Visibility plugin's converters, written from the layouts and converters in this repo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Binding.Droid.Binders;

namespace Cirrious.MvvmCross.Binding.Droid.Binders
{
	/// <summary>
	/// Applies the MvxBind attributes of a view tree to a data context. The result keeps the bindings alive; disposing
	/// it detaches them.
	/// </summary>
	internal static class MvxViewBinder
	{
		public const string Tag = "MvxBind";
		static readonly Dictionary<string, IMvxValueConverter> s_converters = new Dictionary<string, IMvxValueConverter>();

		public static IDisposable Bind(View root, object source)
		{
			MvxViewBindings bindings = new MvxViewBindings();
			Bind(root, source, bindings);
			return bindings;
		}

		static void Bind(View view, object source, MvxViewBindings bindings)
		{
			// The attribute is keyed with the layout's prefix for the app namespace ("local:MvxBind").
			foreach (string text in view.Attributes.Where(x => x.Key == Tag || x.Key.EndsWith(":" + Tag, StringComparison.Ordinal)).Select(x => x.Value))
			{
				foreach (string description in text.Split(';').Select(x => x.Trim()).Where(x => x.Length != 0))
				{
					MvxViewBinding binding = Create(view, source, description);
					if (binding != null)
						bindings.Add(binding);
				}
			}
			if (view is ViewGroup group)
			{
				for (int index = 0; index < group.ChildCount; index++)
					Bind(group.GetChildAt(index), source, bindings);
			}
		}

		/// <summary>
		/// "Target SourcePath[, Converter=Name][, ConverterParameter=Value]".
		/// </summary>
		static MvxViewBinding Create(View view, object source, string description)
		{
			string[] parts = description.Split(',');
			string[] targetAndPath = parts[0].Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string target = targetAndPath.FirstOrDefault() ?? "";
			string path = targetAndPath.Length > 1 ? targetAndPath[1].Trim() : "";
			IMvxValueConverter converter = null;
			object parameter = null;
			foreach (string[] option in parts.Skip(1).Select(x => x.Split(new[] { '=' }, 2)))
			{
				string key = option[0].Trim();
				string value = option.Length > 1 ? option[1].Trim().Trim('\'', '"') : "";
				if (key == "Converter")
				{
					converter = FindConverter(value);
					if (converter == null)
						Warn("No value converter named {0}", value);
				}
				else if (key == "ConverterParameter")
					parameter = value;
			}
			PropertyInfo property = target == "Click" ? null : view.GetType().GetProperty(target);
			if (target != "Click" && (property == null || !property.CanWrite))
			{
				Warn("{0} has no property {1} to bind", view.GetType().Name, target);
				return null;
			}
			string[] segments = Regex.Matches(path, @"\[[^\]]*\]|[^.\[\]\s]+").Cast<Match>().Select(x => x.Value).ToArray();
			return new MvxViewBinding(view, property, source, segments, converter, parameter);
		}

		/// <summary>
		/// A non-abstract converter type in the loaded assemblies named Name + "ValueConverter", Name + "Converter" or
		/// "Mvx" + Name + "ValueConverter".
		/// </summary>
		static IMvxValueConverter FindConverter(string name)
		{
			IMvxValueConverter converter;
			if (s_converters.TryGetValue(name, out converter))
				return converter;
			string[] names = { name + "ValueConverter", name + "Converter", "Mvx" + name + "ValueConverter" };
			Type type = AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic).SelectMany(x => x.GetExportedTypes())
				.FirstOrDefault(x => names.Contains(x.Name) && typeof(IMvxValueConverter).IsAssignableFrom(x) && !x.IsAbstract && !x.ContainsGenericParameters && x.GetConstructor(Type.EmptyTypes) != null);
			if (type != null)
				s_converters[name] = converter = (IMvxValueConverter) Activator.CreateInstance(type);
			return converter;
		}

		internal static void Warn(string message, params object[] args)
		{
			Mvx.TaggedTrace(Tag, "Warning: " + message, args);
		}

		sealed class MvxViewBindings : List<MvxViewBinding>, IDisposable
		{
			public void Dispose()
			{
				ForEach(x => x.Dispose());
				Clear();
			}
		}
	}

	/// <summary>
	/// One binding of a view to a source path: Click runs a command (the view is enabled while it can execute), any
	/// other target is a view property kept current from the source; EditText Text and CompoundButton Checked also
	/// write back to the source.
	/// </summary>
	internal sealed class MvxViewBinding : IDisposable
	{
		readonly View m_view;
		readonly PropertyInfo m_target;
		readonly object m_source;
		readonly string[] m_path;
		readonly IMvxValueConverter m_converter;
		readonly object m_parameter;
		readonly List<IDisposable> m_subscriptions = new List<IDisposable>();
		readonly List<KeyValuePair<object, string>> m_watched = new List<KeyValuePair<object, string>>();
		object m_owner;
		PropertyInfo m_leaf;
		object[] m_index;
		ICommand m_command;
		IDisposable m_commandSubscription;
		bool m_updating;
		bool m_disposed;

		public MvxViewBinding(View view, PropertyInfo target, object source, string[] path, IMvxValueConverter converter, object parameter)
		{
			m_view = view;
			m_target = target;
			m_source = source;
			m_path = path;
			m_converter = converter;
			m_parameter = parameter;
			if (target == null)
				view.Click += OnClick;
			else if (view is EditText edit && target.Name == "Text")
				edit.TextChanged += OnViewChanged;
			else if (view is CompoundButton button && target.Name == "Checked")
				button.CheckedChange += OnViewChanged;
			Refresh();
		}

		/// <summary>
		/// Reads the path again (watching every object along it) and updates the view.
		/// </summary>
		void Refresh()
		{
			// A change posted from another thread may arrive after Dispose.
			if (m_disposed)
				return;
			m_subscriptions.ForEach(x => x.Dispose());
			m_subscriptions.Clear();
			m_watched.Clear();
			m_owner = m_leaf = null;
			object value = m_source;
			foreach (string segment in m_path)
			{
				if (value == null)
					break;
				object[] index;
				PropertyInfo property = FindProperty(value.GetType(), segment, out index);
				if (property == null)
				{
					MvxViewBinder.Warn("No source property {0} on {1} for {2}", segment, value.GetType().Name, m_target?.Name ?? "Click");
					return;
				}
				if (value is INotifyPropertyChanged notify)
				{
					m_watched.Add(new KeyValuePair<object, string>(value, property.Name));
					m_subscriptions.Add(notify.WeakSubscribe(OnSourcePropertyChanged));
				}
				m_owner = value;
				m_leaf = property;
				m_index = index;
				value = property.GetValue(value, index);
			}
			Apply(value);
		}

		/// <summary>
		/// A property by name, or for "[key]" the indexer (one taking a string preferred).
		/// </summary>
		static PropertyInfo FindProperty(Type type, string segment, out object[] index)
		{
			index = null;
			if (segment[0] != '[')
				return type.GetProperties().FirstOrDefault(x => x.Name == segment && x.GetIndexParameters().Length == 0);
			PropertyInfo indexer = type.GetProperties().Where(x => x.GetIndexParameters().Length == 1).OrderBy(x => x.GetIndexParameters()[0].ParameterType != typeof(string)).FirstOrDefault();
			if (indexer != null)
				index = new[] { System.Convert.ChangeType(segment.Substring(1, segment.Length - 2).Trim().Trim('\'', '"'), indexer.GetIndexParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			return indexer;
		}

		void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			string name = e.PropertyName;
			if (!m_watched.Any(x => x.Key == sender && (string.IsNullOrEmpty(name) || name == x.Value || name == x.Value + "[]")))
				return;
			MvxAndroidViewDispatcher.OnUiThread(Refresh);
		}

		void Apply(object value)
		{
			try
			{
				if (m_converter != null)
					value = m_converter.Convert(value, m_target?.PropertyType ?? typeof(ICommand), m_parameter, CultureInfo.CurrentUICulture);
				if (value == MvxBindingConstant.UnsetValue)
					return;
				if (m_target == null)
				{
					SetCommand(value as ICommand);
					return;
				}
				object converted;
				if (!TryConvert(value, m_target.PropertyType, out converted))
				{
					MvxViewBinder.Warn("Cannot set {0} of {1} to a {2}", m_target.Name, m_view.GetType().Name, value.GetType().Name);
					return;
				}
				if (Equals(m_target.GetValue(m_view), converted))
					return;
				m_updating = true;
				m_target.SetValue(m_view, converted);
			}
			catch (Exception e)
			{
				MvxViewBinder.Warn("Binding {0} failed: {1}", m_target?.Name ?? "Click", e.Message);
			}
			finally
			{
				m_updating = false;
			}
		}

		void SetCommand(ICommand command)
		{
			m_commandSubscription?.Dispose();
			m_commandSubscription = null;
			m_command = command;
			if (command != null)
				m_commandSubscription = typeof(ICommand).GetEvent(nameof(ICommand.CanExecuteChanged)).WeakSubscribe(command, OnCanExecuteChanged);
			OnCanExecuteChanged(command, EventArgs.Empty);
		}

		void OnCanExecuteChanged(object sender, EventArgs e)
		{
			MvxAndroidViewDispatcher.OnUiThread(() =>
			{
				if (!m_disposed)
					m_view.Enabled = m_command != null && m_command.CanExecute(null);
			});
		}

		void OnClick(object sender, EventArgs e)
		{
			if (m_command != null && m_command.CanExecute(null))
				m_command.Execute(null);
		}

		/// <summary>
		/// The user changed the view: its value goes back to the source through the converter.
		/// </summary>
		void OnViewChanged(object sender, EventArgs e)
		{
			if (m_updating || m_leaf == null || !m_leaf.CanWrite)
				return;
			try
			{
				object value = m_target.GetValue(m_view);
				if (m_converter != null)
					value = m_converter.ConvertBack(value, m_leaf.PropertyType, m_parameter, CultureInfo.CurrentUICulture);
				object converted;
				if (value != MvxBindingConstant.UnsetValue && TryConvert(value, m_leaf.PropertyType, out converted))
					m_leaf.SetValue(m_owner, converted, m_index);
			}
			catch (Exception ex)
			{
				MvxViewBinder.Warn("Binding {0} back failed: {1}", m_target.Name, ex.Message);
			}
		}

		static bool TryConvert(object value, Type type, out object result)
		{
			result = value;
			if (value == null)
				result = type.IsValueType ? Activator.CreateInstance(type) : null;
			else if (type == typeof(string))
				result = value.ToString();
			else if (!type.IsInstanceOfType(value))
			{
				try
				{
					result = System.Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
				}
				catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
				{
					return false;
				}
			}
			return true;
		}

		public void Dispose()
		{
			m_disposed = true;
			m_subscriptions.ForEach(x => x.Dispose());
			m_subscriptions.Clear();
			m_commandSubscription?.Dispose();
			m_view.Click -= OnClick;
			if (m_view is EditText edit)
				edit.TextChanged -= OnViewChanged;
			if (m_view is CompoundButton button)
				button.CheckedChange -= OnViewChanged;
		}
	}
}

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
	/// <summary>
	/// What an Android view binds to: its data context (the view model), and the view trees bound to it.
	/// </summary>
	public interface IMvxAndroidBindingContext
	{
		object DataContext { get; set; }

		/// <summary>
		/// Binds the MvxBind attributes of the view tree to the data context, now and whenever the data context changes.
		/// </summary>
		void Bind(View root);

		/// <summary>
		/// Inflates the layout (into the group, when given) and binds it.
		/// </summary>
		View BindingInflate(int resourceId, ViewGroup viewGroup);

		/// <summary>
		/// Detaches all bound view trees.
		/// </summary>
		void ClearAllBindings();
	}

	public class MvxAndroidBindingContext : IMvxAndroidBindingContext
	{
		readonly List<View> m_roots = new List<View>();
		readonly List<IDisposable> m_bindings = new List<IDisposable>();
		object m_dataContext;

		public object DataContext
		{
			get { return m_dataContext; }
			set
			{
				m_dataContext = value;
				DisposeBindings();
				m_bindings.AddRange(m_roots.Select(x => MvxViewBinder.Bind(x, value)));
			}
		}

		public void Bind(View root)
		{
			m_roots.Add(root);
			m_bindings.Add(MvxViewBinder.Bind(root, m_dataContext));
		}

		public View BindingInflate(int resourceId, ViewGroup viewGroup)
		{
			View view = LayoutInflater.From(viewGroup?.Context ?? global::Android.App.Application.Context).Inflate(resourceId, viewGroup);
			Bind(view);
			return view;
		}

		public void ClearAllBindings()
		{
			DisposeBindings();
			m_roots.Clear();
		}

		void DisposeBindings()
		{
			m_bindings.ForEach(x => x.Dispose());
			m_bindings.Clear();
		}
	}
}

namespace Cirrious.MvvmCross.Plugins.Visibility
{
	/// <summary>
	/// true, a non-null object or a non-empty string: Visible; otherwise Gone.
	/// </summary>
	public class MvxVisibilityValueConverter : IMvxValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return IsVisible(value) ? ViewStates.Visible : ViewStates.Gone;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException(GetType().Name + " does not convert back");
		}

		static bool IsVisible(object value)
		{
			return value is bool flag ? flag : value is string text ? text.Length != 0 : value != null;
		}
	}
}
