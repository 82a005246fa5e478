using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// A base implementation of SystemUiHider. Uses window flags to show and hide the status bar.
	/// </summary>
	public class SystemUiHiderBase : SystemUiHider
	{
		/// <summary>
		/// Whether the UI is currently visible.
		/// </summary>
		private bool m_visible = true;

		/// <summary>
		/// Sets the activity to that passed in.
		/// </summary>
		protected internal SystemUiHiderBase(Activity activity, View anchorView, int flags)
			: base(activity, anchorView, flags)
		{
		}

		/// <summary>
		/// Sets up the system UI hider.
		/// </summary>
		public override void Setup()
		{
			//  Lay the window out in the full screen, without limits from the system bars.
			if ((mFlags & FLAG_LAYOUT_IN_SCREEN_OLDER_DEVICES) != 0)
			{
				// Mask and value are the same flags, so both are set; nothing in this class clears
				// them.
				mActivity.Window.SetFlags(WindowManagerFlags.LayoutInScreen | WindowManagerFlags.LayoutNoLimits,
										  WindowManagerFlags.LayoutInScreen | WindowManagerFlags.LayoutNoLimits);
			}
		}

		/// <summary>
		/// Query whether the UI is currently visible.
		/// </summary>
		public override bool Visible
		{
			get { return m_visible; }
		}

		/// <summary>
		/// Hide the system UI and enable full screen mode
		/// </summary>
		public override void Hide()
		{
			// Without FLAG_FULLSCREEN, hiding only updates the state and raises the event; the
			// window is unchanged.
			if ((mFlags & FLAG_FULLSCREEN) != 0)
			{
				mActivity.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
			}

			m_visible = false;
			RaiseOnVisibilityChanged(false);
		}

		/// <summary>
		/// Show the Ui and exit full screen mode.
		/// </summary>
		public override void Show()
		{
			if ((mFlags & FLAG_FULLSCREEN) != 0)
			{
				// A value of 0 under the Fullscreen mask clears just that flag.
				mActivity.Window.SetFlags(0, WindowManagerFlags.Fullscreen);
			}

			m_visible = true;
			RaiseOnVisibilityChanged(true);
		}
	}
}
