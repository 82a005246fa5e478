// Stand-in: working replacement of MvvmCross 3 on Android: setup, its singleton, the lifetime monitor and trace (Cirrious.MvvmCross.Droid.Platform), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Util;
using Chance.MvvmCross.Plugins.UserInteraction;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Droid.Fragging.Presenter;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.Plugins.Json;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Platform
{
	/// <summary>
	/// MvvmCross start-up on Android. The app's subclass (found by <see cref="MvxAndroidSetupSingleton"/>, constructor
	/// taking the application context) creates the app. Its InitializePlatformServices override calls this one first,
	/// which registers: IMvxTrace (the Android log), the lifetime monitor (IMvxLifetime, IMvxAndroidActivityLifetimeListener,
	/// IMvxAndroidCurrentTopActivity), IMvxJsonConverter, IMvxNavigationSerializer, IMvxWebBrowserTask and IUserInteraction.
	/// The view dispatcher shows view models through <see cref="CreateViewPresenter"/>.
	/// </summary>
	public abstract class MvxAndroidSetup : MvxSetup
	{
		protected MvxAndroidSetup(Context applicationContext)
		{
			ApplicationContext = applicationContext;
		}

		public Context ApplicationContext { get; private set; }

		protected override void InitializePlatformServices()
		{
			Mvx.RegisterSingleton<IMvxTrace>(new MvxAndroidTrace());
			MvxAndroidLifetimeMonitor monitor = CreateLifetimeMonitor();
			Mvx.RegisterSingleton<IMvxLifetime>(monitor);
			Mvx.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(monitor);
			Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(monitor);
			MvxJsonConverter json = new MvxJsonConverter();
			Mvx.RegisterSingleton<IMvxJsonConverter>(json);
			Mvx.RegisterSingleton<IMvxNavigationSerializer>(new MvxNavigationSerializer(json));
			Mvx.RegisterSingleton<IMvxWebBrowserTask>(new Cirrious.MvvmCross.Plugins.WebBrowser.Droid.MvxWebBrowserTask());
			Mvx.RegisterSingleton<IUserInteraction>(new Chance.MvvmCross.Plugins.UserInteraction.Droid.UserInteraction());
		}

		protected virtual MvxAndroidLifetimeMonitor CreateLifetimeMonitor()
		{
			return new MvxAndroidLifetimeMonitor();
		}

		/// <summary>
		/// Where the presenter looks first for views (then in all loaded assemblies); by default the setup's assembly.
		/// </summary>
		protected virtual IEnumerable<Assembly> GetViewAssemblies()
		{
			return new[] { GetType().Assembly };
		}

		/// <summary>
		/// A presenter that is an <see cref="IMvxFragmentsPresenter"/> is also registered as one.
		/// </summary>
		protected virtual IMvxViewPresenter CreateViewPresenter()
		{
			return new MvxAndroidViewPresenter(GetViewAssemblies());
		}

		protected override IMvxViewDispatcher CreateViewDispatcher()
		{
			IMvxViewPresenter presenter = CreateViewPresenter();
			if (presenter is IMvxFragmentsPresenter fragmentsPresenter)
				Mvx.RegisterSingleton<IMvxFragmentsPresenter>(fragmentsPresenter);
			return new MvxAndroidViewDispatcher(presenter);
		}
	}

	/// <summary>
	/// The process's one setup: the loaded non-abstract <see cref="MvxAndroidSetup"/> subclass (one named Setup first),
	/// run once for the IoC container (again only when the container has been replaced).
	/// </summary>
	public sealed class MvxAndroidSetupSingleton
	{
		static readonly object s_lock = new object();
		static MvxAndroidSetupSingleton s_instance;

		readonly MvxAndroidSetup m_setup;
		Thread m_initializingThread;
		MvxSimpleIoCContainer m_initializedContainer;

		MvxAndroidSetupSingleton(MvxAndroidSetup setup)
		{
			m_setup = setup;
		}

		public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
		{
			lock (s_lock)
				return s_instance ?? (s_instance = new MvxAndroidSetupSingleton(CreateSetup(applicationContext)));
		}

		/// <summary>
		/// Runs the setup unless it has run. While it runs on another thread, waits for it; called again from inside the
		/// setup, throws MvxException. A failed setup can be run again.
		/// </summary>
		public void EnsureInitialized()
		{
			lock (s_lock)
			{
				while (m_initializingThread != null)
				{
					if (m_initializingThread == Thread.CurrentThread)
						throw new MvxException("Multiple initialize calls made");
					Monitor.Wait(s_lock);
				}
				if (m_initializedContainer == MvxSimpleIoCContainer.Instance)
					return;
				m_initializingThread = Thread.CurrentThread;
			}

			try
			{
				m_setup.Initialize();
				m_initializedContainer = MvxSimpleIoCContainer.Instance;
			}
			finally
			{
				lock (s_lock)
				{
					m_initializingThread = null;
					Monitor.PulseAll(s_lock);
				}
			}
		}

		/// <summary>
		/// Runs the setup on a worker thread, then calls the splash screen's InitializationComplete on the UI thread (at
		/// once when already set up). A setup failure is rethrown on the UI thread.
		/// </summary>
		public void InitializeFromSplashScreen(MvxSplashScreenActivity splashScreen)
		{
			lock (s_lock)
			{
				if (m_initializedContainer == MvxSimpleIoCContainer.Instance)
				{
					splashScreen.InitializationComplete();
					return;
				}
			}

			Task.Run(() =>
			{
				ExceptionDispatchInfo error = null;
				try
				{
					EnsureInitialized();
				}
				catch (Exception exception)
				{
					error = ExceptionDispatchInfo.Capture(exception);
				}
				Application.SynchronizationContext.Post(state =>
				{
					error?.Throw();
					splashScreen.InitializationComplete();
				}, null);
			});
		}

		static MvxAndroidSetup CreateSetup(Context applicationContext)
		{
			Type type = MvxTypeFinder.LoadedTypes(Enumerable.Empty<Assembly>())
				.Where(x => typeof(MvxAndroidSetup).IsAssignableFrom(x) && !x.IsAbstract)
				.OrderBy(x => x.Name == "Setup" ? 0 : 1)
				.FirstOrDefault();
			if (type == null)
				throw new MvxException("No setup (a subclass of MvxAndroidSetup) found in the loaded assemblies");
			return (MvxAndroidSetup) Activator.CreateInstance(type, applicationContext);
		}
	}

	/// <summary>
	/// The lifecycle of the activities, reported by <see cref="MvxActivity"/> on the UI thread.
	/// </summary>
	public interface IMvxAndroidActivityLifetimeListener
	{
		void OnCreate(Activity activity);
		void OnStart(Activity activity);
		void OnResume(Activity activity);
		void OnStop(Activity activity);
		void OnDestroy(Activity activity);
	}

	public interface IMvxAndroidCurrentTopActivity
	{
		/// <summary>
		/// The last resumed activity that is not destroyed; null when there is none.
		/// </summary>
		Activity Activity { get; }

		/// <summary>
		/// The activities created and not yet destroyed, oldest first.
		/// </summary>
		IReadOnlyList<Activity> Activities { get; }
	}

	/// <summary>
	/// The app's lifetime from its activities: Launching when the first one is created, ActivatedFromMemory when the
	/// first one starts (becomes visible), Deactivated when the last visible one stops, Closing when the last one is
	/// destroyed. Subclasses see the changes through LifetimeChanged, raised after the monitor's own state is updated.
	/// </summary>
	public class MvxAndroidLifetimeMonitor : MvxLifetimeMonitor, IMvxAndroidActivityLifetimeListener, IMvxAndroidCurrentTopActivity
	{
		readonly List<Activity> m_activities = new List<Activity>();
		int m_startedCount;

		public Activity Activity { get; private set; }

		public IReadOnlyList<Activity> Activities
		{
			get { return m_activities; }
		}

		public virtual void OnCreate(Activity activity)
		{
			m_activities.Add(activity);
			Activity = activity;
			if (m_activities.Count == 1)
				FireLifetimeChange(MvxLifetimeEvent.Launching);
		}

		public virtual void OnStart(Activity activity)
		{
			if (++m_startedCount == 1)
				FireLifetimeChange(MvxLifetimeEvent.ActivatedFromMemory);
		}

		public virtual void OnResume(Activity activity)
		{
			Activity = activity;
		}

		public virtual void OnStop(Activity activity)
		{
			if (--m_startedCount == 0)
				FireLifetimeChange(MvxLifetimeEvent.Deactivated);
		}

		public virtual void OnDestroy(Activity activity)
		{
			m_activities.Remove(activity);
			if (Activity == activity)
				Activity = m_activities.LastOrDefault();
			if (m_activities.Count == 0)
				FireLifetimeChange(MvxLifetimeEvent.Closing);
		}
	}

	/// <summary>
	/// Mvx trace to the Android log.
	/// </summary>
	sealed class MvxAndroidTrace : IMvxTrace
	{
		public void Trace(MvxTraceLevel level, string tag, string message)
		{
			if (level == MvxTraceLevel.Error)
				Log.Error(tag, message);
			else
				Log.Debug(tag, message);
		}
	}

	/// <summary>
	/// Type lookup by name over the given assemblies, then all loaded ones.
	/// </summary>
	static class MvxTypeFinder
	{
		public static IEnumerable<Type> LoadedTypes(IEnumerable<Assembly> first)
		{
			return first.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic)).Distinct().SelectMany(Types);
		}

		public static Type Find(IEnumerable<Assembly> first, string name, Type baseType)
		{
			return LoadedTypes(first).FirstOrDefault(x => x.Name == name && !x.IsAbstract && baseType.IsAssignableFrom(x));
		}

		static IEnumerable<Type> Types(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException exception)
			{
				return exception.Types.Where(x => x != null);
			}
		}
	}
}
