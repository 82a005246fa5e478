// Stand-in: working replacement of Mono.Android's Android.App (Application, activities and their back stack, fragments, dialogs, wallpaper manager) and Android.Service.Dreams, written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	/// <summary>
	/// Runs a screen back stack in Device.ActivityStack, and its lifecycle steps are posted to the
	/// UI thread through Device.Post. Launch builds the explicit intent's activity, pauses the
	/// current top, creates, starts and resumes the new one, and then stops the old one. Finish
	/// pauses the activity, takes it off the stack, resumes the one now on top and then stops and
	/// destroys the finished one. Fragments follow their activity's state through
	/// FragmentManager.Dispatch, and transactions are queued and run in a posted callback. A
	/// DialogFragment's dialog shows while the fragment is started, and a showing Dialog is listed
	/// in Device.Dialogs.
	/// </summary>
	public class Application : Context
	{
		static readonly Application s_context = new Application();

		/// <summary>
		/// The application context (package name from the manifest, see <see cref="Device.PackageName"/>).
		/// </summary>
		public static Android.Content.Context Context => s_context;

		/// <summary>
		/// Posts to the UI thread (the main looper).
		/// </summary>
		public static SynchronizationContext SynchronizationContext => Looper.MainLooper.SynchronizationContext;
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}

	/// <summary>
	/// A screen. The stand-in keeps the back stack (<see cref="Device.Activities"/>) and runs the lifecycle on the UI thread.
	/// </summary>
	public class Activity : Context
	{
		const int c_created = 1, c_started = 2, c_resumed = 3, c_destroyed = -1;

		Window m_window;
		ActionBar m_actionBar;
		FragmentManager m_fragments;
		LayoutInflater m_inflater;
		IMenu m_menu;
		internal int m_state;
		bool m_noHistory;
		Fragment m_resultFragment;
		int m_requestCode;

		public Intent Intent { get; set; }

		/// <summary>
		/// From the activity's label, else the application's label.
		/// </summary>
		public string Title { get; set; }

		public bool IsFinishing { get; private set; }

		public Window Window => m_window ?? (m_window = new Window(this, this));
		public ActionBar ActionBar => m_actionBar ?? (m_actionBar = new ActionBar(this));
		public FragmentManager FragmentManager => m_fragments ?? (m_fragments = new FragmentManager(this));
		public LayoutInflater LayoutInflater => m_inflater ?? (m_inflater = new LayoutInflater(this));
		public MenuInflater MenuInflater => new MenuInflater(this);
		public IWindowManager WindowManager => (IWindowManager) GetSystemService(WindowService);

		/// <summary>
		/// The options menu as built by <see cref="OnCreateOptionsMenu"/> after the first resume; null if not shown.
		/// </summary>
		public IMenu OptionsMenu => m_menu;
		public virtual void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
		public virtual void SetContentView(View view) => Window.SetContentView(view);
		public View FindViewById(int id) => Window.FindViewById(id);

		public override void StartActivity(Intent intent) => Launch(intent, -1, null);

		/// <summary>
		/// Leaves the back stack; the activity below comes back with the result.
		/// </summary>
		public virtual void Finish()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			Device.Post(() =>
			{
				bool wasTop = Device.CurrentActivity == this;
				if (m_state == c_resumed)
					PerformPause();
				Device.ActivityStack.Remove(this);
				// Android hands the fragment the code set with setResult, along with its data.
				// This class has no setResult, so the fragment always gets Canceled and null data.
				m_resultFragment?.OnActivityResult(m_requestCode, (int) Result.Canceled, null);

				var next = Device.CurrentActivity;
				if (wasTop && next != null)
				{
					if (next.m_state == c_created)
					{
						next.OnRestart();
						next.PerformStart();
					}
					next.PerformResume();
				}

				if (m_state == c_started)
					PerformStop();
				PerformDestroy();
			});
		}

		/// <summary>
		/// The user picks an options menu item (or the Up button, <see cref="Android.Resource.Id.Home"/>, shown with
		/// <see cref="ActionBarDisplayOptions.HomeAsUp"/>).
		/// </summary>
		public bool SelectOptionsItem(int itemId)
		{
			var item = itemId == Android.Resource.Id.Home && (ActionBar.DisplayOptions & ActionBarDisplayOptions.HomeAsUp) != 0 ? new MenuItem(null, 0, itemId) : m_menu?.FindItem(itemId) ?? throw new ArgumentException("No menu item " + itemId);
			return OnOptionsItemSelected(item) || (item.ActionProvider != null && item.ActionProvider.OnPerformDefaultAction());
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnRestart()
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnResume()
		{
		}

		protected virtual void OnPause()
		{
		}

		protected virtual void OnStop()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnConfigurationChanged(Configuration newConfig)
		{
		}

		public virtual void OnBackPressed() => Finish();
		public virtual bool DispatchTouchEvent(MotionEvent ev) => Window.DecorView.DispatchTouchEvent(ev) || OnTouchEvent(ev);
		public virtual bool OnTouchEvent(MotionEvent e) => false;

		/// <summary>
		/// Starts an explicit intent's activity on top of the stack; other intents go out of the app.
		/// </summary>
		internal static void Launch(Intent intent, int requestCode, Fragment fragment)
		{
			if (intent.Component == null)
			{
				Device.SendOut(intent);
				return;
			}

			Device.Post(() =>
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
				var activity = (Activity) Activator.CreateInstance(intent.Component);
				var attribute = intent.Component.GetCustomAttribute<ActivityAttribute>();
				activity.Intent = intent;
				activity.m_requestCode = requestCode;
				activity.m_resultFragment = fragment;
				activity.m_noHistory = attribute != null && attribute.NoHistory;
				activity.Title = Resources.ResolveText(attribute?.Label ?? (string) Device.Manifest?.Root.Element("application")?.Attribute(XName.Get("label", XmlAttributeSet.AndroidNamespace)));

				var previous = Device.CurrentActivity;
				previous?.PerformPause();
				Device.ActivityStack.Add(activity);
				activity.m_state = c_created;
				activity.OnCreate(null);
				activity.m_fragments?.Dispatch(c_created);
				activity.PerformStart();
				activity.PerformResume();
				if (previous != null)
				{
					previous.PerformStop();
					if (previous.m_noHistory)
						previous.Finish();
				}
				if ((intent.Flags & ActivityFlags.ClearTask) != 0)
					Device.ActivityStack.Where(x => x != activity).ToList().ForEach(x => x.Finish());
			});
		}

		void PerformStart()
		{
			m_state = c_started;
			OnStart();
			m_fragments?.Dispatch(c_started);
		}

		void PerformResume()
		{
			m_state = c_resumed;
			OnResume();
			m_fragments?.Dispatch(c_resumed);
			if (m_menu == null)
				CreateOptionsMenu();
		}

		void PerformPause()
		{
			m_fragments?.Dispatch(c_started);
			OnPause();
			m_state = c_started;
		}

		void PerformStop()
		{
			m_fragments?.Dispatch(c_created);
			OnStop();
			m_state = c_created;
		}

		void PerformDestroy()
		{
			m_fragments?.Dispatch(0);
			OnDestroy();
			m_state = c_destroyed;
		}

		void CreateOptionsMenu()
		{
			var menu = new Menu();
			m_menu = OnCreateOptionsMenu(menu) ? menu : null;
		}
	}

	[Flags]
	public enum ActionBarDisplayOptions
	{
		HomeAsUp = 4,
	}

	public class ActionBar : Java.Lang.Object
	{
		readonly Activity m_activity;
		string m_title;

		internal ActionBar(Activity activity) => m_activity = activity;

		/// <summary>
		/// The activity's title unless set.
		/// </summary>
		public string Title
		{
			get { return m_title ?? m_activity.Title; }
			set { m_title = value; }
		}

		public ActionBarDisplayOptions DisplayOptions { get; set; }

		public bool IsShowing { get; private set; } = true;

		public void Show() => IsShowing = true;
		public void Hide() => IsShowing = false;
	}

	public class Service : Context
	{
		public virtual void OnCreate()
		{
		}

		public virtual void OnDestroy()
		{
		}
	}

	/// <summary>
	/// A part of an activity's screen with its own lifecycle, which follows the activity's.
	/// </summary>
	public class Fragment : Java.Lang.Object
	{
		internal int m_state;
		internal int m_containerId;

		public Activity Activity { get; internal set; }
		public Bundle Arguments { get; set; }
		public string Tag { get; internal set; }
		public View View { get; internal set; }

		public FragmentManager FragmentManager => Activity?.FragmentManager;

		public virtual void OnAttach(Activity activity)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

		public virtual void OnViewCreated(View view, Bundle savedInstanceState)
		{
		}

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnDetach()
		{
		}

		public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
		}

		public void StartActivityForResult(Intent intent, int requestCode) => Activity.Launch(intent, requestCode, this);

		internal void MoveToState(int state)
		{
			for (; m_state < state; m_state++)
			{
				if (m_state == 0)
				{
					OnAttach(Activity);
					OnCreate(null);
					CreateView();
					OnActivityCreated(null);
				}
				else if (m_state == 1)
				{
					PerformStart();
				}
				else
				{
					OnResume();
				}
			}

			for (; m_state > state; m_state--)
			{
				if (m_state == 3)
				{
					OnPause();
				}
				else if (m_state == 2)
				{
					PerformStop();
				}
				else
				{
					DestroyView();
					OnDestroy();
					OnDetach();
				}
			}
		}

		internal virtual void CreateView()
		{
			var container = Activity.FindViewById(m_containerId) as ViewGroup;
			View = OnCreateView(Activity.LayoutInflater, container, null);
			if (View != null)
			{
				container?.AddView(View);
				OnViewCreated(View, null);
			}
		}

		internal virtual void DestroyView()
		{
			OnDestroyView();
			(View?.Parent as ViewGroup)?.RemoveView(View);
			View = null;
		}

		internal virtual void PerformStart() => OnStart();
		internal virtual void PerformStop() => OnStop();
	}

	/// <summary>
	/// A fragment shown as a dialog: the dialog shows while the fragment is started.
	/// </summary>
	public class DialogFragment : Fragment
	{
		bool m_destroyingView;

		public Dialog Dialog { get; private set; }
		public bool Cancelable { get; set; } = true;
		public bool ShowsDialog { get; set; } = true;

		public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
		public void Dismiss() => FragmentManager?.BeginTransaction().Remove(this).Commit();
		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

		public virtual void OnCancel(IDialogInterface dialog)
		{
		}

		public virtual void OnDismiss(IDialogInterface dialog)
		{
			if (!m_destroyingView)
				Dismiss();
		}

		internal override void CreateView()
		{
			if (!ShowsDialog)
			{
				base.CreateView();
				return;
			}

			var dialog = OnCreateDialog(null);
			Dialog = dialog;
			View = OnCreateView(LayoutInflater.From(dialog.Context), null, null);
			if (View != null)
			{
				dialog.SetContentView(View);
				OnViewCreated(View, null);
			}
			dialog.SetCancelable(Cancelable);
			dialog.CancelEvent += (sender, args) => OnCancel(dialog);
			dialog.DismissEvent += (sender, args) => OnDismiss(dialog);
		}

		internal override void DestroyView()
		{
			m_destroyingView = true;
			Dialog?.Dismiss();
			Dialog = null;
			base.DestroyView();
			m_destroyingView = false;
		}

		internal override void PerformStart()
		{
			base.PerformStart();
			Dialog?.Show();
		}

		internal override void PerformStop()
		{
			base.PerformStop();
			Dialog?.Hide();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly Activity m_activity;
		readonly List<Fragment> m_fragments = new List<Fragment>();
		readonly List<Action> m_pending = new List<Action>();
		internal FragmentManager(Activity activity) => m_activity = activity;
		public Fragment FindFragmentByTag(string tag) => m_fragments.LastOrDefault(x => x.Tag == tag);
		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		public bool ExecutePendingTransactions()
		{
			bool any = m_pending.Count != 0;
			while (m_pending.Count != 0)
			{
				var operation = m_pending[0];
				m_pending.RemoveAt(0);
				operation();
			}
			return any;
		}

		internal void Enqueue(IEnumerable<Action> operations)
		{
			m_pending.AddRange(operations);
			Device.Post(() => ExecutePendingTransactions());
		}

		internal void Add(Fragment fragment, int containerId, string tag)
		{
			fragment.Activity = m_activity;
			fragment.Tag = tag;
			fragment.m_containerId = containerId;
			m_fragments.Add(fragment);
			fragment.MoveToState(Math.Max(m_activity.m_state, 0));
		}

		internal void Remove(Fragment fragment)
		{
			if (m_fragments.Remove(fragment))
			{
				fragment.MoveToState(0);
				fragment.Activity = null;
			}
		}

		internal void Dispatch(int state)
		{
			foreach (var fragment in m_fragments.ToList())
				fragment.MoveToState(state);
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager m_manager;
		readonly List<Action> m_operations = new List<Action>();
		internal FragmentTransaction(FragmentManager manager) => m_manager = manager;
		public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
		{
			m_operations.Add(() => m_manager.Add(fragment, containerViewId, tag));
			return this;
		}

		public FragmentTransaction Remove(Fragment fragment)
		{
			m_operations.Add(() => m_manager.Remove(fragment));
			return this;
		}

		/// <summary>
		/// The operations run on the UI thread soon (or in ExecutePendingTransactions).
		/// </summary>
		public int Commit()
		{
			m_manager.Enqueue(m_operations);
			// Android returns a negative number here unless the transaction was added to the back
			// stack; this stub always returns 0.
			return 0;
		}
	}

	/// <summary>
	/// A window over the activity; while showing it is in <see cref="Device.Dialogs"/>.
	/// </summary>
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		bool m_created;
		bool m_cancelable = true;

		public Dialog(Android.Content.Context context)
		{
			Context = context;
			Window = new Window(context, this);
		}

		public Android.Content.Context Context { get; }
		public Window Window { get; }
		public bool IsShowing { get; private set; }

		/// <summary>
		/// As set with SetTitle.
		/// </summary>
		public string Title { get; private set; }

		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;
		public void SetTitle(string title) => Title = title;
		public void SetContentView(View view) => Window.SetContentView(view);
		public View FindViewById(int id) => Window.FindViewById(id);
		public void SetCancelable(bool flag) => m_cancelable = flag;

		public void Show()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			Device.Dialogs.Add(this);
			m_created = true;
		}

		public void Hide()
		{
			IsShowing = false;
			Device.Dialogs.Remove(this);
		}

		public void Dismiss()
		{
			if (!m_created)
				return;
			m_created = false;
			Hide();
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		public void Cancel()
		{
			CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}

		public virtual void OnBackPressed()
		{
			if (m_cancelable)
				Cancel();
		}
	}

	/// <summary>
	/// A dialog with a message, an optional list, an optional view and up to three buttons (android:id/button1..3), which
	/// dismiss it unless the app sets a button's own click handler.
	/// </summary>
	public class AlertDialog : Dialog
	{
		readonly TextView m_message;
		readonly LinearLayout m_buttons;

		AlertDialog(Android.Content.Context context)
			: base(context)
		{
			var panel = new LinearLayout(context);
			m_message = new TextView(context) { Id = Android.Resource.Id.Message, Visibility = ViewStates.Gone };
			m_buttons = new LinearLayout(context);
			panel.AddView(m_message);
			panel.AddView(m_buttons);
			SetContentView(panel);
		}

		public void SetMessage(string message)
		{
			m_message.Text = message;
			m_message.Visibility = message == null ? ViewStates.Gone : ViewStates.Visible;
		}

		public void SetView(View view) => ((ViewGroup) m_buttons.Parent).AddView(view, 1);

		public void SetButton(int whichButton, string text, EventHandler handler)
		{
			var button = GetButton(whichButton);
			if (button == null)
			{
				button = new Button(Context) { Id = Android.Resource.Id.Button1 - 1 - whichButton };
				button.m_listener = (sender, args) =>
				{
					m_handlers[whichButton]?.Invoke(this, EventArgs.Empty);
					Dismiss();
				};
				m_buttons.AddView(button);
			}
			button.Text = text;
			m_handlers[whichButton] = handler;
		}

		public Button GetButton(int whichButton) => (Button) m_buttons.FindViewById(Android.Resource.Id.Button1 - 1 - whichButton);

		/// <summary>
		/// A list of entries above the buttons; picking one tells the handler and dismisses the dialog.
		/// </summary>
		internal void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
		{
			var list = new ListView(Context) { Adapter = new TextListAdapter(items) };
			list.ItemClick += (sender, args) =>
			{
				handler?.Invoke(this, new DialogClickEventArgs(args.Position));
				Dismiss();
			};
			((ViewGroup) m_message.Parent).AddView(list, 1);
		}
		readonly Dictionary<int, EventHandler> m_handlers = new Dictionary<int, EventHandler>();

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog m_dialog;
			public Builder(Android.Content.Context context) => m_dialog = new AlertDialog(context);

			public Builder SetTitle(string title)
			{
				m_dialog.SetTitle(title);
				return this;
			}

			public Builder SetMessage(string message)
			{
				m_dialog.SetMessage(message);
				return this;
			}

			public Builder SetView(View view)
			{
				m_dialog.SetView(view);
				return this;
			}

			Builder SetButton(DialogButtonType which, string text, EventHandler handler)
			{
				m_dialog.SetButton((int) which, text, handler);
				return this;
			}

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				m_dialog.SetItems(items, handler);
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler handler) => SetButton(DialogButtonType.Positive, text, handler);
			public Builder SetNegativeButton(string text, EventHandler handler) => SetButton(DialogButtonType.Negative, text, handler);
			/// <summary>
			/// Android's Builder.create builds a new AlertDialog on each call. Here every call
			/// returns the one dialog made in the constructor, which the setters have already
			/// changed.
			/// </summary>
			public AlertDialog Create() => m_dialog;
		}
	}

	/// <summary>
	/// The device's wallpaper; what is set is kept in <see cref="Image"/>.
	/// </summary>
	public class WallpaperManager : Java.Lang.Object
	{
		internal WallpaperManager()
		{
		}

		public static WallpaperManager GetInstance(Android.Content.Context context) => Device.Wallpaper;
		public int DesiredMinimumWidth => Device.WidthPixels;
		public int DesiredMinimumHeight => Device.HeightPixels;

		/// <summary>
		/// The encoded image last set as the wallpaper.
		/// </summary>
		public byte[] Image { get; private set; }

		public void SetStream(Stream data)
		{
			var copy = new MemoryStream();
			data.CopyTo(copy);
			Image = copy.ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public bool Exported { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		/// <summary>
		/// The actions are dropped in this stub, while the Mono.Android attribute keeps them in its
		/// Actions property.
		/// </summary>
		public IntentFilterAttribute(string[] actions)
		{
		}

		public string[] Categories { get; set; }
		public string Label { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute(string name) => Name = name;

		public string Name { get; }

		public string Resource { get; set; }
	}
}

namespace Android.Service.Dreams
{
	/// <summary>
	/// A daydream; the system (<see cref="Device.StartDream"/>) attaches and starts it. A touch ends a non-interactive dream.
	/// </summary>
	public class DreamService : Android.App.Service
	{
		Window m_window;

		public Window Window => m_window ?? (m_window = new Window(this, this));

		public bool Interactive { get; set; }
		public bool Fullscreen { get; set; }
		public bool ScreenBright { get; set; } = true;

		public void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
		public View FindViewById(int id) => Window.FindViewById(id);

		public virtual void OnAttachedToWindow()
		{
		}

		public virtual void OnDreamingStarted()
		{
		}

		public virtual void OnDreamingStopped()
		{
		}

		public virtual void OnDetachedFromWindow()
		{
		}

		public void Finish() => Device.Post(Stop);

		internal void Start()
		{
			Android.Runtime.ResourceIdManager.UpdateIdValues();
			OnCreate();
			OnAttachedToWindow();
			OnDreamingStarted();
		}

		internal void Stop()
		{
			if (Device.Dream != this)
				return;
			Device.Dream = null;
			OnDreamingStopped();
			OnDetachedFromWindow();
			OnDestroy();
		}
	}
}
