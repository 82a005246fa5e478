// Stand-in: working replacement of MvvmCross 3 Android views: activities with view models, the splash screen, the view presenter and the UI thread dispatcher (Cirrious.MvvmCross.Droid.Views, Cirrious.CrossCore.Droid.Views), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Views;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.CrossCore.Droid.Views
{
	/// <summary>
	/// An activity whose lifecycle MvvmCross follows (<see cref="Cirrious.MvvmCross.Droid.Views.MvxActivity"/> reports it
	/// to the registered IMvxAndroidActivityLifetimeListener).
	/// </summary>
	public interface IMvxEventSourceActivity
	{
	}
}

namespace Cirrious.MvvmCross.Droid.Views
{
	/// <summary>
	/// An activity with a view model. OnCreate makes sure MvvmCross is set up, reports the lifecycle and, when no view
	/// model is set, loads the one of the request serialized in the intent by the presenter or, without one, FooViewModel
	/// for the view FooView (from the loaded assemblies).
	/// </summary>
	public class MvxActivity : Activity, IMvxEventSourceActivity
	{
		IMvxViewModel m_viewModel;

		public MvxActivity()
		{
			BindingContext = new MvxAndroidBindingContext();
		}

		public IMvxAndroidBindingContext BindingContext { get; set; }

		public IMvxViewModel ViewModel
		{
			get { return m_viewModel; }
			set
			{
				m_viewModel = value;
				BindingContext.DataContext = value;
				OnViewModelSet();
			}
		}

		protected virtual void OnViewModelSet()
		{
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
			base.OnCreate(savedInstanceState);
			Report(x => x.OnCreate(this));
			if (ViewModel == null)
			{
				string launchData = Intent?.GetStringExtra(MvxAndroidViewPresenter.LaunchDataKey);
				MvxViewModelRequest request = launchData != null ? MvxAndroidViewPresenter.DeserializeRequest(launchData) :
					new MvxViewModelRequest(FindViewModelType(), null, null, null);
				ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
			}
		}

		/// <summary>
		/// Binds the layout's MvxBind attributes to the data context.
		/// </summary>
		public override void SetContentView(int layoutResID)
		{
			BindingContext.ClearAllBindings();
			base.SetContentView(layoutResID);
			BindingContext.Bind(FindViewById(global::Android.Resource.Id.Content));
		}

		protected override void OnStart()
		{
			base.OnStart();
			Report(x => x.OnStart(this));
		}

		protected override void OnResume()
		{
			base.OnResume();
			Report(x => x.OnResume(this));
		}

		protected override void OnStop()
		{
			base.OnStop();
			Report(x => x.OnStop(this));
		}

		protected override void OnDestroy()
		{
			BindingContext.ClearAllBindings();
			base.OnDestroy();
			Report(x => x.OnDestroy(this));
		}

		Type FindViewModelType()
		{
			string name = GetType().Name + "Model";
			return MvxTypeFinder.Find(new[] { GetType().Assembly }, name, typeof(IMvxViewModel)) ??
				throw new MvxException("No view model {0} found for the view {1}", name, GetType().Name);
		}

		static void Report(Action<IMvxAndroidActivityLifetimeListener> report)
		{
			IMvxAndroidActivityLifetimeListener listener;
			if (Mvx.TryResolve(out listener))
				report(listener);
		}
	}

	/// <summary>
	/// The launcher: shows its layout, has MvvmCross set up through the app's setup (on a worker thread) and then starts
	/// the app (IMvxAppStart).
	/// </summary>
	public abstract class MvxSplashScreenActivity : Activity
	{
		readonly int m_resourceId;

		protected MvxSplashScreenActivity(int resourceId)
		{
			m_resourceId = resourceId;
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(m_resourceId);
		}

		protected override void OnResume()
		{
			base.OnResume();
			MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeFromSplashScreen(this);
		}

		/// <summary>
		/// Called on the UI thread once MvvmCross is set up.
		/// </summary>
		public virtual void InitializationComplete()
		{
			Mvx.Resolve<IMvxAppStart>().Start();
		}
	}

	/// <summary>
	/// Shows a view model by starting the activity named after it (FooViewModel: FooView, looked up in the view assemblies,
	/// then in all loaded ones) with the request serialized in the intent; closes a view model by finishing the activity
	/// that shows it.
	/// </summary>
	public class MvxAndroidViewPresenter : IMvxViewPresenter
	{
		/// <summary>
		/// The intent extra holding the serialized request.
		/// </summary>
		public const string LaunchDataKey = "MvxLaunchData";

		readonly Assembly[] m_viewAssemblies;

		public MvxAndroidViewPresenter(IEnumerable<Assembly> viewAssemblies)
		{
			m_viewAssemblies = viewAssemblies.ToArray();
		}

		public virtual void Show(MvxViewModelRequest request)
		{
			string name = request.ViewModelType.Name;
			name = name.EndsWith("Model", StringComparison.Ordinal) ? name.Substring(0, name.Length - 5) : name + "View";
			Type viewType = MvxTypeFinder.Find(m_viewAssemblies, name, typeof(Activity)) ??
				throw new MvxException("No view {0} found for the view model {1}", name, request.ViewModelType.Name);
			Intent intent = new Intent(Application.Context, viewType);
			intent.PutExtra(LaunchDataKey, Mvx.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(request));
			MvxAndroidActivities.StartActivity(intent);
		}

		public void ChangePresentation(MvxPresentationHint hint)
		{
			if (hint is MvxClosePresentationHint close)
			{
				MvxActivity activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activities.OfType<MvxActivity>().LastOrDefault(x => x.ViewModel == close.ViewModelToClose);
				if (activity != null)
				{
					activity.Finish();
					return;
				}
			}
			Mvx.TaggedTrace("MvxAndroidViewPresenter", "Presentation change not handled: {0}", hint.GetType().Name);
		}

		internal static MvxViewModelRequest DeserializeRequest(string text)
		{
			return Mvx.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(text);
		}
	}

	/// <summary>
	/// Runs work on Android's UI thread: at once when already on it, else posted to it; views are shown and closed there.
	/// </summary>
	public class MvxAndroidViewDispatcher : IMvxViewDispatcher
	{
		readonly IMvxViewPresenter m_presenter;

		public MvxAndroidViewDispatcher(IMvxViewPresenter presenter)
		{
			m_presenter = presenter;
		}

		public bool RequestMainThreadAction(Action action)
		{
			OnUiThread(action);
			return true;
		}

		internal static void OnUiThread(Action action)
		{
			if (Looper.MyLooper() == Looper.MainLooper)
				action();
			else
				Application.SynchronizationContext.Post(state => action(), null);
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			return RequestMainThreadAction(() => m_presenter.Show(request));
		}

		public bool ChangePresentation(MvxPresentationHint hint)
		{
			return RequestMainThreadAction(() => m_presenter.ChangePresentation(hint));
		}
	}

	/// <summary>
	/// Starting activities from the top activity, or from the application with a new task when there is none.
	/// </summary>
	static class MvxAndroidActivities
	{
		public static Activity Top
		{
			get
			{
				IMvxAndroidCurrentTopActivity top;
				return Mvx.TryResolve(out top) ? top.Activity : null;
			}
		}

		public static void StartActivity(Intent intent)
		{
			Activity activity = Top;
			if (activity != null)
			{
				activity.StartActivity(intent);
				return;
			}
			intent.AddFlags(ActivityFlags.NewTask);
			Application.Context.StartActivity(intent);
		}
	}
}
