// Stand-in: working replacement of Mono.Android's Android.Views (views and touch, windows and system UI flags, display, layout and menu inflation) and Android.Views.InputMethods, written from its callers in this repo.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Service.Dreams;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum SystemUiFlags
	{
		Visible = 0,
		LowProfile = 0x1,
		HideNavigation = 0x2,
		Fullscreen = 0x4,
		LayoutStable = 0x100,
		LayoutHideNavigation = 0x200,
		LayoutFullscreen = 0x400,
	}

	[Flags]
	public enum StatusBarVisibility
	{
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		internal readonly View m_target;

		internal MotionEvent(MotionEventActions action, View target)
		{
			Action = action;
			m_target = target;
		}

		public MotionEventActions Action { get; }
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
	}

	public enum Keycode
	{
		Enter = 66,
	}

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		public bool IsCanceled { get; set; }
	}

	public interface IViewParent : IJavaObject
	{
	}

	/// <summary>
	/// A view: id, visibility, layout parameters, click and touch. Inflated views keep their
	/// attributes (<see cref="Attributes"/>).
	/// </summary>
	public class View : Java.Lang.Object
	{
		public const int NoId = -1;
		static readonly IReadOnlyDictionary<string, string> s_noAttributes = new Dictionary<string, string>();
		internal ViewGroup m_parent;
		internal Window m_window;
		internal StatusBarVisibility m_systemUi;
		EventHandler m_click;
		/// <summary>The framework's own click listener (a dialog button's), replaced once the app adds a Click handler.</summary>
		internal EventHandler m_listener;

		public View(Context context) => Context = context;

		/// <summary>
		/// The attributes are ignored here; an inflated view gets them later through
		/// ApplyAttributes, unlike Android, which reads them in this constructor.
		/// </summary>
		public View(Context context, IAttributeSet attrs)
			: this(context)
		{
		}

		public View(Context context, IAttributeSet attrs, int defStyleAttr)
			: this(context)
		{
		}

		protected View(IntPtr javaReference, JniHandleOwnership transfer)
		{
		}

		public Context Context { get; }
		public int Id { get; set; } = NoId;
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		/// <summary>The layout element's attributes as written ("android:id", "local:MvxBind", ...).</summary>
		public IReadOnlyDictionary<string, string> Attributes { get; internal set; } = s_noAttributes;

		public IViewParent Parent => m_parent;
		public View RootView => m_parent == null ? this : m_parent.RootView;
		public IBinder WindowToken => RootView.m_window?.m_token;

		public StatusBarVisibility SystemUiVisibility
		{
			get { return m_systemUi; }
			set
			{
				m_systemUi = value;
				RootView.m_window?.UpdateSystemUi();
			}
		}

		public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;
		public event EventHandler<TouchEventArgs> Touch;

		public event EventHandler Click
		{
			add
			{
				m_click += value;
				Clickable = true;
			}
			remove { m_click -= value; }
		}

		public virtual bool PerformClick()
		{
			var click = m_click ?? m_listener;
			if (click == null)
				return false;
			click(this, EventArgs.Empty);
			return true;
		}

		public virtual bool DispatchTouchEvent(MotionEvent e)
		{
			if (Touch != null && Enabled)
			{
				var args = new TouchEventArgs();
				Touch(this, args);
				if (args.Handled)
					return true;
			}
			return OnTouchEvent(e);
		}

		/// <summary>
		/// A clickable view clicks when the finger lifts.
		/// </summary>
		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (!Clickable)
				return false;
			if (Enabled && e.Action == MotionEventActions.Up)
				PerformClick();
			return true;
		}

		/// <summary>
		/// The user touches this view (down, then up), through its window: the activity, dialog or dream. While the
		/// navigation bar is hidden the touch only brings the bars back; a non-interactive dream ends.
		/// </summary>
		public bool PerformTouch()
		{
			var window = RootView.m_window;
			if (window == null)
				return false;
			if (window.m_owner is DreamService dream && !dream.Interactive)
			{
				dream.Finish();
				return true;
			}
			if (window.ClearSystemUiOnTouch())
				return true;

			// Only a view that took the down event gets the rest of the gesture.
			Func<MotionEvent, bool> dispatch = e => window.m_owner is Activity activity ? activity.DispatchTouchEvent(e) : window.DecorView.DispatchTouchEvent(e);
			bool handled = dispatch(new MotionEvent(MotionEventActions.Down, this));
			dispatch(new MotionEvent(MotionEventActions.Up, handled ? this : null));
			return handled;
		}

		public View FindViewById(int id) => FindViewTraversal(id);
		internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

		internal virtual IEnumerable<View> SelfAndDescendants() => new[] { this };

		internal bool IsSelfOrAncestorOf(View view)
		{
			for (; view != null; view = view.m_parent)
			{
				if (view == this)
					return true;
			}
			return false;
		}

		internal void OnSystemUiVisibilityChanged(StatusBarVisibility visibility) => SystemUiVisibilityChange?.Invoke(this, new SystemUiVisibilityChangeEventArgs(visibility));

		/// <summary>
		/// Takes the android: attributes this view knows from its layout element.
		/// </summary>
		internal virtual void ApplyAttributes(XmlAttributeSet attrs)
		{
			// Reads only id, visibility, enabled and clickable, and always sets margin parameters
			// with no margins, where Android also reads layout_width, layout_height and many more.
			if (attrs["id"] != null)
				Id = Resources.ResolveId(attrs["id"]);
			if (attrs["visibility"] == "gone")
				Visibility = ViewStates.Gone;
			else if (attrs["visibility"] == "invisible")
				Visibility = ViewStates.Invisible;
			if (attrs["enabled"] == "false")
				Enabled = false;
			if (attrs["clickable"] == "true")
				Clickable = true;
			LayoutParameters = new ViewGroup.MarginLayoutParams();
		}

		public class TouchEventArgs : EventArgs
		{
			public bool Handled { get; set; } = true;
		}

		public class SystemUiVisibilityChangeEventArgs : EventArgs
		{
			public SystemUiVisibilityChangeEventArgs(StatusBarVisibility visibility) => Visibility = visibility;

			public StatusBarVisibility Visibility { get; }
		}
	}

	/// <summary>
	/// A view holding child views (also the stand-in for layout elements of unknown name that have children).
	/// </summary>
	public class ViewGroup : View, IViewParent
	{
		readonly List<View> m_children = new List<View>();

		public ViewGroup(Context context)
			: base(context)
		{
		}

		public int ChildCount => m_children.Count;
		public View GetChildAt(int index) => index >= 0 && index < m_children.Count ? m_children[index] : null;
		public void AddView(View child) => AddView(child, -1);

		public virtual void AddView(View child, int index)
		{
			if (child.m_parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.m_parent = this;
			m_children.Insert(index < 0 ? m_children.Count : index, child);
		}

		public virtual void RemoveView(View child)
		{
			if (m_children.Remove(child))
				child.m_parent = null;
		}

		public virtual void RemoveAllViews()
		{
			foreach (var child in m_children.ToList())
				RemoveView(child);
		}

		/// <summary>
		/// Routes by the event's target view, not by touch coordinates as Android does: the topmost
		/// visible child that is the target or holds it gets the event first.
		/// </summary>
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			for (int index = m_children.Count - 1; index >= 0; index--)
			{
				var child = m_children[index];
				if (child.Visibility == ViewStates.Visible && child.IsSelfOrAncestorOf(e.m_target) && child.DispatchTouchEvent(e))
					return true;
			}
			return base.DispatchTouchEvent(e);
		}

		internal override View FindViewTraversal(int id) => base.FindViewTraversal(id) ?? m_children.Select(x => x.FindViewTraversal(id)).FirstOrDefault(x => x != null);
		internal override IEnumerable<View> SelfAndDescendants() => base.SelfAndDescendants().Concat(m_children.SelectMany(x => x.SelfAndDescendants()));

		/// <summary>
		/// Holds no width or height, unlike Android's LayoutParams.
		/// </summary>
		public class LayoutParams : Java.Lang.Object
		{
		}

		public class MarginLayoutParams : LayoutParams
		{
			public int BottomMargin { get; set; }
		}
	}

	[Flags]
	public enum WindowManagerFlags
	{
		LayoutInScreen = 0x100,
		LayoutNoLimits = 0x200,
		Fullscreen = 0x400,
	}

	public class WindowManagerLayoutParams : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; set; }
	}

	/// <summary>
	/// The window of an activity, dialog or dream: a decor view holding the content frame (android:id/content), and the
	/// system bars' visibility, which follows the views' SystemUiVisibility flags.
	/// </summary>
	public class Window : Java.Lang.Object
	{
		const StatusBarVisibility c_clearable = (StatusBarVisibility) (SystemUiFlags.LowProfile | SystemUiFlags.HideNavigation | SystemUiFlags.Fullscreen);
		internal readonly object m_owner;
		internal readonly IBinder m_token = new Android.OS.Binder();
		readonly FrameLayout m_decor;
		readonly FrameLayout m_content;
		StatusBarVisibility m_systemUi;

		internal Window(Context context, object owner)
		{
			Context = context;
			m_owner = owner;
			m_decor = new FrameLayout(context) { m_window = this };
			m_content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
			m_decor.AddView(m_content);
		}

		public Context Context { get; }
		public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

		public View DecorView => m_decor;
		public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);

		public void SetContentView(int layoutResID)
		{
			m_content.RemoveAllViews();
			LayoutInflater.From(Context).Inflate(layoutResID, m_content);
		}

		public void SetContentView(View view)
		{
			m_content.RemoveAllViews();
			m_content.AddView(view);
		}

		public View FindViewById(int id) => m_decor.FindViewById(id);

		/// <summary>
		/// The bars' visibility is the union of the views' flags; a change reaches every view's listener on the UI thread.
		/// </summary>
		internal void UpdateSystemUi()
		{
			var visibility = m_decor.SelfAndDescendants().Aggregate((StatusBarVisibility) 0, (all, view) => all | view.m_systemUi) & c_clearable;
			if (visibility == m_systemUi)
				return;
			m_systemUi = visibility;
			Device.Post(() =>
			{
				foreach (var view in m_decor.SelfAndDescendants().ToList())
					view.OnSystemUiVisibilityChanged(visibility);
			});
		}

		/// <summary>
		/// While the navigation bar is hidden, a touch only brings the bars back (the system takes it).
		/// </summary>
		internal bool ClearSystemUiOnTouch()
		{
			if ((m_systemUi & (StatusBarVisibility) SystemUiFlags.HideNavigation) == 0)
				return false;
			foreach (var view in m_decor.SelfAndDescendants())
				view.m_systemUi &= ~c_clearable;
			UpdateSystemUi();
			return true;
		}
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	internal sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	/// <summary>
	/// The device's display; the usable size leaves out the navigation bar.
	/// </summary>
	public class Display : Java.Lang.Object
	{
		public void GetRealSize(Point outSize)
		{
			outSize.X = Device.WidthPixels;
			outSize.Y = Device.HeightPixels;
		}

		public void GetSize(Point outSize)
		{
			GetRealSize(outSize);
			if (outSize.Y >= outSize.X)
				outSize.Y -= Device.NavigationBarHeight;
			else
				outSize.X -= Device.NavigationBarHeight;
		}

		public void GetMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.Density = Device.Density;
			outMetrics.ScaledDensity = Device.ScaledDensity;
			outMetrics.DensityDpi = (DisplayMetricsDensity) Device.DensityDpi;
		}
	}

	/// <summary>
	/// Builds views from the app's layout XML: element names are Android widgets, or custom views by .NET name
	/// or Java name; unknown ones become a plain View (ViewGroup if they have children).
	/// </summary>
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly ConcurrentDictionary<string, Type> s_types = new ConcurrentDictionary<string, Type>();
		internal LayoutInflater(Context context) => Context = context;

		public Context Context { get; }

		/// <summary>
		/// Asked first for each element; returning null leaves it to the inflater.
		/// </summary>
		public IFactory Factory { get; set; }

		/// <summary>
		/// A non-activity context gets a new inflater on each call, so a Factory set on one is not
		/// seen by the next; Android keeps one inflater per context.
		/// </summary>
		public static LayoutInflater From(Context context) => context is Activity activity ? activity.LayoutInflater : new LayoutInflater(context);

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Create(Resources.LoadXml(resource).Root);
			if (root == null || !attachToRoot)
				return view;
			root.AddView(view);
			return root;
		}

		View Create(XElement element)
		{
			var attrs = new XmlAttributeSet(element);
			// An include keeps only its id; Android also applies the include's layout_ attributes
			// to the included root.
			if (element.Name.LocalName == "include")
			{
				var included = Create(Resources.LoadXml(Resources.ResolveId((string) element.Attribute("layout"))).Root);
				if (attrs["id"] != null)
					included.Id = Resources.ResolveId(attrs["id"]);
				return included;
			}

			// A merge element gets no special handling here: it becomes a ViewGroup, like any
			// unknown name with children.
			var name = element.Name.LocalName;
			var view = Factory?.OnCreateView(name, Context, attrs) ?? CreateView(name, attrs, element.HasElements);
			view.Attributes = attrs.ToDictionary();
			view.ApplyAttributes(attrs);
			if (view is ViewGroup group)
			{
				foreach (var child in element.Elements())
					group.AddView(Create(child));
			}
			return view;
		}

		View CreateView(string name, IAttributeSet attrs, bool hasChildren)
		{
			var type = name.Contains('.') ? FindJavaType(name) : new[] { "Android.Widget.", "Android.Webkit.", "Android.Views." }.Select(x => typeof(View).Assembly.GetType(x + name)).FirstOrDefault(x => x != null && typeof(View).IsAssignableFrom(x));
			// An unknown element name gives a plain View or ViewGroup, where Android throws
			// InflateException for a class it cannot find.
			if (type == null)
				return hasChildren ? new ViewGroup(Context) : new View(Context);
			return (View) (type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null ? Activator.CreateInstance(type, Context, attrs) : Activator.CreateInstance(type, Context));
		}

		/// <summary>
		/// A class named in a resource file: "android.widget.ShareActionProvider" or "my.namespace.MyView".
		/// </summary>
		internal static Type FindJavaType(string javaName)
		{
			return s_types.GetOrAdd(javaName, name => AppDomain.CurrentDomain.GetAssemblies()
				.Where(x => !x.IsDynamic && !x.FullName.StartsWith("System", StringComparison.Ordinal) && !x.FullName.StartsWith("Microsoft", StringComparison.Ordinal))
				.SelectMany(x => x.GetExportedTypes())
				.FirstOrDefault(x => x.FullName == name || (x.Namespace ?? "").ToLowerInvariant() + "." + x.Name == name));
		}

		public interface IFactory : IJavaObject
		{
			View OnCreateView(string name, Context context, IAttributeSet attrs);
		}
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem FindItem(int id);
		IMenuItem GetItem(int index);
		int Size();
		void SetGroupVisible(int group, bool visible);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		IMenuItem SetTitle(string title);
		IMenuItem SetVisible(bool visible);
		IMenuItem SetChecked(bool isChecked);
		bool IsVisible { get; }
		bool IsEnabled { get; }
		bool IsCheckable { get; }
		bool IsChecked { get; }
		ActionProvider ActionProvider { get; }
	}

	internal class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> m_items = new List<MenuItem>();

		/// <summary>
		/// The order argument is ignored: items stay in the order they were added, where Android
		/// sorts them by order.
		/// </summary>
		public IMenuItem Add(int groupId, int itemId, int order, string title)
		{
			var item = new MenuItem(this, groupId, itemId);
			item.SetTitle(title);
			m_items.Add(item);
			return item;
		}

		public IMenuItem FindItem(int id) => m_items.Select(x => x.ItemId == id ? x : x.m_subMenu?.FindItem(id)).FirstOrDefault(x => x != null);
		public IMenuItem GetItem(int index) => m_items[index];
		public int Size() => m_items.Count;
		public void SetGroupVisible(int group, bool visible) => m_items.Where(x => x.GroupId == group).ToList().ForEach(x => x.SetVisible(visible));
	}

	internal sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		readonly Menu m_menu;
		internal bool m_exclusive;
		internal Menu m_subMenu;
		string m_title;

		public MenuItem(Menu menu, int groupId, int itemId)
		{
			m_menu = menu;
			GroupId = groupId;
			ItemId = itemId;
		}

		public int ItemId { get; }
		public int GroupId { get; }
		public bool IsVisible { get; private set; } = true;
		public bool IsEnabled { get; private set; } = true;
		public bool IsCheckable { get; private set; }
		public bool IsChecked { get; private set; }
		public ActionProvider ActionProvider { get; private set; }

		public Java.Lang.ICharSequence TitleFormatted => m_title == null ? null : new Java.Lang.String(m_title);

		public IMenuItem SetTitle(string title)
		{
			m_title = title;
			return this;
		}

		public IMenuItem SetVisible(bool visible)
		{
			IsVisible = visible;
			return this;
		}

		public IMenuItem SetEnabled(bool enabled)
		{
			IsEnabled = enabled;
			return this;
		}

		public IMenuItem SetCheckable(bool checkable)
		{
			IsCheckable = checkable;
			return this;
		}

		/// <summary>
		/// In a group with single checkable behavior, checking an item unchecks the others.
		/// </summary>
		public IMenuItem SetChecked(bool isChecked)
		{
			if (isChecked && m_exclusive)
			{
				foreach (var other in m_menu.m_items.Where(x => x.GroupId == GroupId && x.m_exclusive))
					other.IsChecked = false;
			}
			IsChecked = isChecked;
			return this;
		}

		public IMenuItem SetActionProvider(ActionProvider actionProvider)
		{
			ActionProvider = actionProvider;
			return this;
		}
	}

	public class ActionProvider : Java.Lang.Object
	{
		public ActionProvider(Context context) => Context = context;

		protected Context Context { get; }

		/// <summary>
		/// What picking the item does when no one else handled it.
		/// </summary>
		public virtual bool OnPerformDefaultAction() => false;
	}

	/// <summary>
	/// Fills a menu from the app's menu XML (items, groups, sub-menus, actionProviderClass).
	/// </summary>
	public class MenuInflater : Java.Lang.Object
	{
		readonly Context m_context;
		public MenuInflater(Context context) => m_context = context;
		public void Inflate(int menuRes, IMenu menu) => Add(Resources.LoadXml(menuRes).Root, (Menu) menu, 0, null);

		void Add(XElement parent, Menu menu, int groupId, string checkableBehavior)
		{
			foreach (var element in parent.Elements())
			{
				if (element.Name.LocalName == "group")
				{
					Add(element, menu, Resources.ResolveId(Attribute(element, "id")), Attribute(element, "checkableBehavior"));
					continue;
				}
				if (element.Name.LocalName != "item")
					continue;

				// Icons, showAsAction and orderInCategory are not read, and attributes match by
				// local name in any namespace.
				var item = (MenuItem) menu.Add(groupId, Resources.ResolveId(Attribute(element, "id")), 0, Resources.ResolveText(Attribute(element, "title")));
				item.m_exclusive = checkableBehavior == "single";
				item.SetCheckable(checkableBehavior == "single" || checkableBehavior == "all" || Attribute(element, "checkable") == "true");
				item.SetChecked(Attribute(element, "checked") == "true");
				item.SetVisible(Attribute(element, "visible") != "false");
				item.SetEnabled(Attribute(element, "enabled") != "false");
				var providerClass = Attribute(element, "actionProviderClass");
				if (providerClass != null)
					item.SetActionProvider((ActionProvider) Activator.CreateInstance(LayoutInflater.FindJavaType(providerClass) ?? throw new Java.Lang.IllegalArgumentException("Class not found: " + providerClass), m_context));
				var subMenu = element.Element(element.Name.Namespace + "menu");
				if (subMenu != null)
				{
					// The sub-menu is a plain Menu, reached only through FindItem, not a SubMenu
					// as on Android.
					item.m_subMenu = new Menu();
					Add(subMenu, item.m_subMenu, 0, null);
				}
			}
		}

		static string Attribute(XElement element, string localName) => element.Attributes().FirstOrDefault(x => x.Name.LocalName == localName)?.Value;
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags
	{
		None = 0,
	}

	public enum ShowFlags
	{
		Implicit = 1,
	}

	public enum ImeAction
	{
		ImeNull = 0,
		Done = 6,
	}

	/// <summary>
	/// The soft keyboard: shown for one window at a time.
	/// </summary>
	public class InputMethodManager : Java.Lang.Object
	{
		IBinder m_shownFor;

		public bool IsSoftInputShown => m_shownFor != null;

		/// <summary>
		/// The flags are ignored and focus is not checked: any view attached to a window shows the
		/// keyboard for that window.
		/// </summary>
		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			m_shownFor = view.WindowToken;
			return m_shownFor != null;
		}

		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
		{
			if (windowToken == null || windowToken != m_shownFor)
				return false;
			m_shownFor = null;
			return true;
		}
	}
}
