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
	/// An implementation of SystemUiHider that uses the view's system UI visibility flags
	/// to show and hide the system bars.
	/// </summary>
	public class SystemUiHiderHoneycomb : SystemUiHiderBase
	{
		/// <summary>
		/// Show and hide flags are written to the anchor view. mTestFlags is the mask deciding
		/// whether a visibility callback means hidden.
		/// </summary>
		private SystemUiFlags mShowFlags;
		private SystemUiFlags mHideFlags;
		private SystemUiFlags mTestFlags;
		/// <summary>
		/// Kept separately from the base class's private state, which this class does not use.
		/// </summary>
		private bool mVisible = true;

		/// <summary>
		/// Sets the activity to that passed in.
		/// </summary>
		protected internal SystemUiHiderHoneycomb(Activity activity, View anchorView, int flags)
			: base(activity, anchorView, flags)
		{
			mShowFlags = SystemUiFlags.Visible;
			mHideFlags = SystemUiFlags.LowProfile;
			mTestFlags = SystemUiFlags.LowProfile;

			if ((mFlags & FLAG_FULLSCREEN) != 0)
			{
				mShowFlags |= SystemUiFlags.LayoutFullscreen;

				// When the Fullscreen flag is passed, the system bars will be hidden. Setting the LayoutFullscreen flag will ensure
				// our layout looks roughly the same, as if the system bars were there.
				mHideFlags |= SystemUiFlags.Fullscreen | SystemUiFlags.LayoutFullscreen;
			}

			// The whole mask is compared because FLAG_HIDE_NAVIGATION includes the FLAG_FULLSCREEN
			// bit, so both bits are required.
			if ((mFlags & FLAG_HIDE_NAVIGATION) == FLAG_HIDE_NAVIGATION)
			{
				mShowFlags |= SystemUiFlags.LayoutHideNavigation;

				// HIDE_NAVIGATION will hide the navigation bar, and LAYOUT_HIDE_NAVIGATION will ensure the view is laid
				// out appropriately.
				mHideFlags |= SystemUiFlags.HideNavigation | SystemUiFlags.LayoutHideNavigation;

				// We need to register for the nav bar being hidden because the user can trigger that directly.
				mTestFlags |= SystemUiFlags.HideNavigation;
			}
		}

		/// <summary>
		/// Does not call the base Setup, so the window layout flags for
		/// FLAG_LAYOUT_IN_SCREEN_OLDER_DEVICES are not applied here.
		/// </summary>
		public override void Setup()
		{
			// Set up a listener so that we get notified when the system visibility changes.
			mAnchorView.SystemUiVisibilityChange += AnchorView_SystemUiVisibilityChange;
		}

		private void AnchorView_SystemUiVisibilityChange(object sender, View.SystemUiVisibilityChangeEventArgs args)
		{
			// Any tested bit counts as hidden: low profile, or the navigation bar hidden by the
			// user.
			if ((((int)args.Visibility) & ((int)mTestFlags)) != 0)
			{
				// Before Jelly Bean, also hide the action bar and make the window full screen.
				if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBean)
				{
					mActivity.ActionBar.Hide();
					mActivity.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
				}

				// The system bars are hidden.
				mVisible = false;
				RaiseOnVisibilityChanged(false);
			}
			else
			{
				// The system bars are visible.
				mAnchorView.SystemUiVisibility = (StatusBarVisibility)mShowFlags;

				// Before Jelly Bean, also show the action bar and leave full screen.
				if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBean)
				{
					mActivity.ActionBar.Show();
					mActivity.Window.SetFlags(0, WindowManagerFlags.Fullscreen);
				}

				mVisible = true;
				RaiseOnVisibilityChanged(true);
			}
		}

		/// <summary>
		/// Only sets the view flags. The visible state and the event follow from the callback.
		/// </summary>
		public override void Hide()
		{
			mAnchorView.SystemUiVisibility = (StatusBarVisibility)mHideFlags;
		}

		public override void Show()
		{
			mAnchorView.SystemUiVisibility = (StatusBarVisibility)mShowFlags;
		}

		public override bool Visible
		{
			get { return mVisible; }
		}
	}
}
