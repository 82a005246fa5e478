// Stand-in: working replacement of Mono.Android's Android.Content (Context, Intent, broadcasts, resources, package manager), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Content
{
	/// <summary>
	/// The app's environment: system services, resources, files, activities and broadcasts.
	/// </summary>
	public class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string WindowService = "window";
		public const string InputMethodService = "input_method";
		public const string WallpaperService = "wallpaper";
		public const string LayoutInflaterService = "layout_inflater";
		static readonly ConnectivityManager s_connectivity = new ConnectivityManager();
		static readonly WindowManager s_windowManager = new WindowManager();
		static readonly InputMethodManager s_inputMethods = new InputMethodManager();

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
			case ConnectivityService:
				return s_connectivity;
			case WindowService:
				return s_windowManager;
			case InputMethodService:
				return s_inputMethods;
			case WallpaperService:
				return Device.Wallpaper;
			case LayoutInflaterService:
				return LayoutInflater.From(this);
			default:
				return null;
			}
		}

		public virtual Context ApplicationContext => Application.Context;
		public string PackageName => Device.PackageName;
		public PackageManager PackageManager => new PackageManager();
		public Resources Resources => Resources.Instance;

		/// <summary>
		/// The app's private files folder: the user's documents folder, as on Xamarin.Android.
		/// </summary>
		public Java.IO.File FilesDir => new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments, System.Environment.SpecialFolderOption.Create));
		public Java.IO.File CacheDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(FilesDir.Path, ".cache")).FullName);

		/// <summary>
		/// Outside an activity the intent needs <see cref="ActivityFlags.NewTask"/>.
		/// </summary>
		public virtual void StartActivity(Intent intent)
		{
			if ((intent.Flags & ActivityFlags.NewTask) == 0)
				throw new AndroidRuntimeException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
			Activity.Launch(intent, -1, null);
		}

		/// <summary>
		/// Returns the sticky intent matching the filter; there are none here.
		/// </summary>
		public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			Device.Receivers.Add((this, receiver, filter));
			return null;
		}

		public void UnregisterReceiver(BroadcastReceiver receiver)
		{
			if (Device.Receivers.RemoveAll(x => x.Receiver == receiver && x.Context == this) == 0)
				throw new IllegalArgumentException("Receiver not registered: " + receiver);
		}

		/// <summary>
		/// Receivers whose filter matches get the intent on the UI thread.
		/// </summary>
		public void SendBroadcast(Intent intent)
		{
			Device.Post(() =>
			{
				foreach (var registration in Device.Receivers.Where(x => x.Filter.HasAction(intent.Action)).ToList())
					registration.Receiver.OnReceive(registration.Context, intent);
			});
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> m_actions = new List<string>();

		public void AddAction(string action) => m_actions.Add(action);
		public bool HasAction(string action) => m_actions.Contains(action);
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1,
		NewTask = 0x10000000,
		ClearTask = 0x8000,
	}

	/// <summary>
	/// What to do: an explicit activity class, or an action with data, type and extras for whoever handles it.
	/// </summary>
	public class Intent : Java.Lang.Object, IParcelable
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string CategoryOpenable = "android.intent.category.OPENABLE";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraStream = "android.intent.extra.STREAM";
		readonly List<string> m_categories = new List<string>();
		Bundle m_extras;

		public Intent(string action) => Action = action;

		public Intent(string action, Android.Net.Uri uri)
			: this(action) => Data = uri;

		public Intent(Context packageContext, Type type) => Component = type;

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; private set; }
		public ActivityFlags Flags { get; private set; }

		/// <summary>
		/// The activity class of an explicit intent.
		/// </summary>
		public Type Component { get; private set; }

		public Intent SetType(string type)
		{
			Type = type;
			return this;
		}

		public Intent SetFlags(ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent AddCategory(string category)
		{
			m_categories.Add(category);
			return this;
		}

		Intent Put(string name, object value)
		{
			(m_extras ?? (m_extras = new Bundle())).Put(name, value);
			return this;
		}

		public Intent PutExtra(string name, string value) => Put(name, value);
		public Intent PutExtra(string name, bool value) => Put(name, value);
		public Intent PutExtra(string name, IParcelable value) => Put(name, value);

		public string GetStringExtra(string name) => m_extras?.GetString(name);

		/// <summary>
		/// As Android prints it, with the extras' values.
		/// </summary>
		public override string ToString()
		{
			var text = new StringBuilder("Intent {");
			if (Action != null)
				text.Append(" act=").Append(Action);
			if (m_categories.Count != 0)
				text.Append(" cat=[").Append(string.Join(",", m_categories)).Append("]");
			if (Data != null)
				text.Append(" dat=").Append(Data);
			if (Type != null)
				text.Append(" typ=").Append(Type);
			if (Flags != 0)
				text.Append(" flg=0x").Append(((int) Flags).ToString("x"));
			if (Component != null)
				text.Append(" cmp=").Append(Component.FullName);
			if (m_extras != null)
				text.Append(" (extras: ").Append(string.Join(", ", m_extras.KeySet().Select(x => x + "=" + m_extras.Get(x)))).Append(")");
			return text.Append(" }").ToString();
		}
	}

	public interface IDialogInterface : Android.Runtime.IJavaObject
	{
	}

	public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
	{
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		KeyboardHidden = 0x20,
		Orientation = 0x80,
		ScreenSize = 0x400,
	}

	public class PackageManager : Java.Lang.Object
	{
		/// <summary>
		/// The package that installed the given one (<see cref="Device.InstallerPackageName"/> for the app).
		/// </summary>
		public string GetInstallerPackageName(string packageName)
		{
			if (packageName != Device.PackageName)
				throw new IllegalArgumentException("Unknown package: " + packageName);
			return Device.InstallerPackageName;
		}

		/// <summary>
		/// The launcher activity of the app; null for any other package.
		/// </summary>
		public Intent GetLaunchIntentForPackage(string packageName)
		{
			return packageName == Device.PackageName ? new Intent(Application.Context, Device.LauncherActivity) : null;
		}

		public class NameNotFoundException : Java.Lang.Exception
		{
		}
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
	}

	/// <summary>
	/// The app's resources: ids and names from the app's Resource class, files from
	/// <see cref="Device.BaseDirectory"/>/Resources (layout, menu, drawable-*, xml, values/strings.xml).
	/// </summary>
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();
		static readonly object s_lock = new object();
		static Type s_loadedFor;
		static Dictionary<int, string> s_names;
		static Dictionary<string, int> s_ids;
		static Dictionary<string, string> s_strings;

		Resources()
		{
		}

		/// <summary>"drawable/name", "android:id/home".</summary>
		static string FullName(int id)
		{
			Load();
			return s_names.TryGetValue(id, out var name) ? name : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
		}

		public string GetResourceEntryName(int id) => FullName(id).Split('/')[1];

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			Load();
			return s_ids.TryGetValue((defPackage == "android" ? "android:" : "") + defType + "/" + name, out var id) ? id : 0;
		}

		/// <summary>
		/// A BitmapDrawable for an image file; other drawables only know their name.
		/// </summary>
		public Drawable GetDrawable(int id)
		{
			var bitmap = BitmapFactory.DecodeResource(this, id, null);
			return bitmap != null ? new BitmapDrawable(this, bitmap) : new Drawable("@" + FullName(id));
		}

		/// <summary>
		/// "@string/x" gives the string, other values stay as they are.
		/// </summary>
		internal static string ResolveText(string value)
		{
			if (value == null || !value.StartsWith("@string/", StringComparison.Ordinal))
				return value;
			Load();
			return s_strings.TryGetValue(value.Substring(8), out var text) ? text : value;
		}

		/// <summary>
		/// The id of a reference such as "@+id/x", "@drawable/x" or "@android:id/home"; 0 if none.
		/// </summary>
		internal static int ResolveId(string reference)
		{
			if (reference == null || !reference.StartsWith("@", StringComparison.Ordinal))
				return 0;
			Load();
			return s_ids.TryGetValue(reference.TrimStart('@', '+'), out var id) ? id : 0;
		}

		/// <summary>
		/// The XML file of a layout, menu or xml resource.
		/// </summary>
		internal static XDocument LoadXml(int id) => XDocument.Load(FindFile(id) ?? throw new NotFoundException("File for resource " + FullName(id)));

		/// <summary>
		/// The resource's file, for a drawable the one closest to the display's density, with its folder's density.
		/// </summary>
		internal static string FindFile(int id, out int density)
		{
			var parts = FullName(id).Split('/');
			var root = Path.Combine(Device.BaseDirectory, "Resources");
			var folders = Directory.Exists(root) ? Directory.GetDirectories(root, parts[0] + "*").OrderBy(x => Math.Abs(FolderDensity(x) - Device.DensityDpi)).ThenBy(x => x.Length).ToArray() : new string[0];
			foreach (var folder in folders)
			{
				var file = Directory.GetFiles(folder, parts[1] + ".*").FirstOrDefault(x => Path.GetFileName(x).Split('.')[0] == parts[1]);
				if (file != null)
				{
					density = FolderDensity(folder);
					return file;
				}
			}
			density = 0;
			return null;
		}

		internal static string FindFile(int id) => FindFile(id, out _);

		static int FolderDensity(string folder)
		{
			var qualifiers = Path.GetFileName(folder).Split('-');
			string[] names = { "ldpi", "mdpi", "hdpi", "xhdpi", "xxhdpi", "xxxhdpi" };
			int[] values = { 120, 160, 240, 320, 480, 640 };
			var index = Array.FindIndex(names, qualifiers.Contains);
			return index < 0 ? 160 : values[index];
		}

		static void Load()
		{
			lock (s_lock)
			{
				var resourceClass = Device.ResourceClass;
				if (s_names != null && s_loadedFor == resourceClass)
					return;
				s_loadedFor = resourceClass;
				s_names = new Dictionary<int, string>();
				s_ids = new Dictionary<string, int>();
				AddIds(typeof(Android.Resource), "android:");
				if (resourceClass != null)
					AddIds(resourceClass, "");

				s_strings = new Dictionary<string, string>();
				var strings = Path.Combine(Device.BaseDirectory, "Resources", "values", "strings.xml");
				if (File.Exists(strings))
				{
					foreach (var element in XDocument.Load(strings).Root.Elements("string"))
						s_strings[(string) element.Attribute("name")] = element.Value.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
				}
			}
		}

		static void AddIds(Type resourceClass, string package)
		{
			foreach (var nested in resourceClass.GetNestedTypes())
			{
				var type = package + nested.Name.ToLowerInvariant();
				foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(x => x.FieldType == typeof(int)))
				{
					var name = type + "/" + (package == "" ? field.Name : field.Name.ToLowerInvariant());
					var id = (int) field.GetValue(null);
					s_ids[name] = id;
					if (!s_names.ContainsKey(id))
						s_names[id] = name;
				}
			}
		}

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException(string message)
				: base(message)
			{
			}
		}
	}
}
