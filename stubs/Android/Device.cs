// Stand-in: the "device" of the Android stand-in (display, network, installed-from, records of what the app shows and sends out), driven by the host and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Service.Dreams;
using Android.Util;

namespace Android
{
	/// <summary>
	/// The phone the app runs on. Fields are set before the app starts; the lists are read on the UI thread
	/// (<see cref="Invoke"/>).
	/// </summary>
	public static class Device
	{
		/// <summary>Real display size in pixels, portrait.</summary>
		public static int WidthPixels = 1080;
		public static int HeightPixels = 1920;
		/// <summary>The navigation bar takes this many pixels off the long side.</summary>
		public static int NavigationBarHeight = 144;
		public static float Density = 3;
		public static float ScaledDensity = 3;
		public static int DensityDpi = 480;
		public static BuildVersionCodes SdkInt = BuildVersionCodes.UpsideDownCake;
		public static long HeapLimit = 256L << 20;
		/// <summary>Package that installed the app (e.g. "com.android.vending"); null when side-loaded.</summary>
		public static string InstallerPackageName;
		/// <summary>A <see cref="Android.Gms.Common.ConnectionResult"/> code.</summary>
		public static int PlayServicesStatus;
		public static LogPriority MinLogPriority = LogPriority.Verbose;
		/// <summary>Folder holding AndroidManifest.xml and Resources/.</summary>
		public static string BaseDirectory = AppContext.BaseDirectory;

		/// <summary>Intents that no activity of the app handles (URLs opened, shares, APK views).</summary>
		public static readonly List<Intent> IntentsSent = new List<Intent>();
		public static readonly List<string> Toasts = new List<string>();
		/// <summary>Dialogs now showing, oldest first.</summary>
		public static readonly List<Dialog> Dialogs = new List<Dialog>();
		/// <summary>Exceptions that escaped a message on the UI thread (Android would end the app).</summary>
		public static readonly List<Exception> Crashes = new List<Exception>();
		/// <summary>Broadcast receivers registered by the app.</summary>
		internal static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> Receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();
		internal static readonly List<Activity> ActivityStack = new List<Activity>();
		static Assembly s_appAssembly;
		static Assembly s_resourceAssembly;
		static Type s_resourceClass;
		static string s_packageName;
		static WallpaperManager s_wallpaper;

		public static bool IsConnected { get; private set; } = true;
		public static ConnectivityType NetworkType { get; private set; } = ConnectivityType.Wifi;

		/// <summary>The activity back stack, bottom first.</summary>
		public static IReadOnlyList<Activity> Activities => ActivityStack;
		public static Activity CurrentActivity => ActivityStack.LastOrDefault();

		/// <summary>The running daydream, if any.</summary>
		public static DreamService Dream { get; internal set; }

		public static WallpaperManager Wallpaper => s_wallpaper ?? (s_wallpaper = new WallpaperManager());

		/// <summary>The app's assembly: by default the loaded one whose Resource class has UpdateIdValues.</summary>
		public static Assembly AppAssembly
		{
			get { return s_appAssembly ?? (s_appAssembly = FindResourceClass(AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic && !x.FullName.StartsWith("System", StringComparison.Ordinal) && !x.FullName.StartsWith("Microsoft", StringComparison.Ordinal)))?.Assembly); }
			set { s_appAssembly = value; }
		}

		internal static Type ResourceClass
		{
			get
			{
				var assembly = AppAssembly;
				if (assembly != s_resourceAssembly)
				{
					s_resourceClass = assembly == null ? null : FindResourceClass(new[] { assembly });
					s_resourceAssembly = assembly;
				}
				return s_resourceClass;
			}
		}

		static Type FindResourceClass(IEnumerable<Assembly> assemblies) => assemblies.SelectMany(x => x.GetExportedTypes()).FirstOrDefault(x => x.Name == "Resource" && x.DeclaringType == null && x.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null);

		/// <summary>From the manifest unless set.</summary>
		public static string PackageName
		{
			get { return s_packageName ?? (s_packageName = (string) Manifest?.Root.Attribute("package")); }
			set { s_packageName = value; }
		}

		internal static XDocument Manifest
		{
			get
			{
				var path = Path.Combine(BaseDirectory, "AndroidManifest.xml");
				return File.Exists(path) ? XDocument.Load(path) : null;
			}
		}

		/// <summary>The activity marked MainLauncher in the app's assembly.</summary>
		public static Type LauncherActivity => AppAssembly?.GetTypes().FirstOrDefault(x => x.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

		/// <summary>Turns the network on or off and sends the connectivity broadcast.</summary>
		public static void SetNetwork(bool connected, ConnectivityType type = ConnectivityType.Wifi)
		{
			IsConnected = connected;
			NetworkType = type;
			var intent = new Intent(ConnectivityManager.ConnectivityAction);
			intent.PutExtra(ConnectivityManager.ExtraNoConnectivity, !connected);
			Application.Context.SendBroadcast(intent);
		}

		/// <summary>
		/// Back to a fresh device for the next test: no activities, dialogs, dream, receivers or records; network on.
		/// </summary>
		public static void Reset()
		{
			Invoke(() =>
			{
				ActivityStack.Clear();
				Dialogs.Clear();
				Receivers.Clear();
				Dream = null;
				IntentsSent.Clear();
				Toasts.Clear();
				Crashes.Clear();
				s_wallpaper = null;
				IsConnected = true;
				NetworkType = ConnectivityType.Wifi;
			});
		}

		/// <summary>Runs the action on the UI thread and waits for it.</summary>
		public static void Invoke(Action action) => Looper.MainLooper.Invoke(action);

		public static T Invoke<T>(Func<T> function)
		{
			T result = default(T);
			Invoke(() => { result = function(); });
			return result;
		}

		/// <summary>Starts an activity of the app the way the launcher does.</summary>
		public static void Launch(Type activityType) => Application.Context.StartActivity(new Intent(Application.Context, activityType).AddFlags(ActivityFlags.NewTask));

		/// <summary>The back key: cancels the top dialog, or goes to the current activity.</summary>
		public static void PressBack()
		{
			Invoke(() =>
			{
				var dialog = Dialogs.LastOrDefault();
				if (dialog != null)
					dialog.OnBackPressed();
				else
					CurrentActivity?.OnBackPressed();
			});
		}

		/// <summary>The system starts the daydream: created, attached to its window, dreaming.</summary>
		public static DreamService StartDream(Type dreamType)
		{
			return Invoke(() =>
			{
				Dream?.Stop();
				var dream = (DreamService) Activator.CreateInstance(dreamType);
				Dream = dream;
				dream.Start();
				return dream;
			});
		}

		public static void StopDream() => Invoke(() => Dream?.Stop());

		/// <summary>
		/// The system's screensaver settings: starts the activity named by android:settingsActivity in the dream's
		/// meta-data XML ("android.service.dream"), a class of the dream's package or "package/class".
		/// </summary>
		public static void StartDreamSettings(Type dreamType)
		{
			var metaData = dreamType.GetCustomAttributes<MetaDataAttribute>().FirstOrDefault(x => x.Name == "android.service.dream");
			var xml = Android.Content.Res.Resources.LoadXml(Android.Content.Res.Resources.ResolveId(metaData?.Resource));
			var name = ((string) xml.Root.Attribute(XName.Get("settingsActivity", XmlAttributeSet.AndroidNamespace)) ?? "").Split('/').Last();
			Launch(Android.Views.LayoutInflater.FindJavaType(name) ?? throw new ArgumentException("No settings activity '" + name + "' for " + dreamType.Name));
		}
		internal static void Post(Action action, long delayMillis = 0) => Looper.MainLooper.Enqueue(action, delayMillis);

		internal static void SendOut(Intent intent)
		{
			IntentsSent.Add(intent);
			Log.Info("ActivityManager", "START " + intent);
		}

		internal static void Crash(Exception exception)
		{
			Crashes.Add(exception);
			Log.Error("AndroidRuntime", "FATAL EXCEPTION: main\n" + exception);
		}
	}

	/// <summary>
	/// Android's own resource ids (android:id/...).
	/// </summary>
	public static class Resource
	{
		public static class Id
		{
			public const int Home = 16908332;
			public const int Content = 16908290;
			public const int Empty = 16908292;
			public const int Message = 16908299;
			public const int Button1 = 16908313;
			public const int Button2 = 16908314;
		}
	}
}
