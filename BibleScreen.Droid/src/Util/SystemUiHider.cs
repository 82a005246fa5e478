using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;
using System;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// A utility class to hide system UI elements such as the navigation and status bar.
	/// This class is intended to be instantiated alongside a given Activity.
	/// For example, instantiate this utility class in OnCreate, call its Setup() method,
	/// and call Toggle() to alternate between system UI being conspicuous or hidden.
	/// </summary>
	public abstract class SystemUiHider
	{
		/// <summary>
		/// A flag for <see cref="Setup"/> that indicates the window should be laid out in the full screen,
		/// underneath the system bars.
		/// </summary>
		public const int FLAG_LAYOUT_IN_SCREEN_OLDER_DEVICES = 0x1;

		/// <summary>
		/// A flag that indicates the status bar should be hidden along with the UI.
		/// </summary>
		public const int FLAG_FULLSCREEN = 2;

		/// <summary>
		/// A flag that indicates the navigation bar should be hidden as well (implies <see cref="FLAG_FULLSCREEN"/>).
		/// </summary>
		public static readonly int FLAG_HIDE_NAVIGATION = 4 | FLAG_FULLSCREEN;

		/// <summary>
		/// The activity whose window's system UI should be controlled by this class
		/// </summary>
		protected internal Activity mActivity;

		/// <summary>
		/// The view whose system UI visibility is controlled.
		/// </summary>
		protected internal View mAnchorView;

		/// <summary>
		/// The current flags to use.
		/// </summary>
		protected internal int mFlags;

		/// <summary>
		/// Set up the system UI hider.
		/// </summary>
		public abstract void Setup();

		/// <summary>
		/// Returns true if the UI is visible.
		/// </summary>
		public abstract bool Visible { get; }

		/// <summary>
		/// Hide the system UI.
		/// </summary>
		public abstract void Hide();

		/// <summary>
		/// Show the system UI.
		/// </summary>
		public abstract void Show();

		/// <summary>
		/// Starts with an empty handler so raising never needs a null check. The bool is the new
		/// visibility.
		/// </summary>
		public event EventHandler<bool> OnVisibilityChanged = (e, s) => { };

		/// <summary>
		/// Creates an instance of the SystemUiHider for the activity, view and flags.
		/// </summary>
		public static SystemUiHider GetInstance(Activity activity, View anchorView, int flags)
		{
			// Always returns the Honeycomb implementation, whatever the flags or API level.
			return new SystemUiHiderHoneycomb(activity, anchorView, flags);
		}

		/// <summary>
		/// Initializes an instance with the activity, anchor view and flags.
		/// </summary>
		protected internal SystemUiHider(Activity activity, View anchorView, int flags)
		{
			mActivity = activity;
			mAnchorView = anchorView;
			mFlags = flags;
		}

		/// <summary>
		/// Toggles mode between show/hide
		/// </summary>
		public virtual void Toggle()
		{
			// Depends on the subclass's Visible. In the Honeycomb implementation that changes only
			// when the visibility callback fires, not when Hide or Show is called.
			if (Visible)
			{
				Hide();
			}
			else
			{
				Show();
			}
		}

		protected void RaiseOnVisibilityChanged(bool visible)
		{
			OnVisibilityChanged(this, visible);
		}
	}
}
