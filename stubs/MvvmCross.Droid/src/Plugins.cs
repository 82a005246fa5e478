// Stand-in: working replacement of the Android parts of the MvvmCross 3 WebBrowser and UserInteraction plugins and the generated Resource classes of the Android libraries, written from their callers in this repo.
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Droid.Views;

namespace Cirrious.MvvmCross.Plugins.WebBrowser.Droid
{
	public class MvxWebBrowserTask : IMvxWebBrowserTask
	{
		/// <summary>
		/// Sends a view intent for the address (the browser opens it).
		/// </summary>
		public void ShowWebPage(string url)
		{
			MvxAndroidActivities.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
		}
	}
}

namespace Chance.MvvmCross.Plugins.UserInteraction.Droid
{
	/// <summary>
	/// Alert dialogs over the top activity, shown on the UI thread. Dismissing a dialog without a button (back) answers
	/// as cancel.
	/// </summary>
	public class UserInteraction : IUserInteraction
	{
		public Task AlertAsync(string message, string title = "", string okButton = "OK")
		{
			return Show(message, title, okButton, null);
		}

		public Task<bool> ConfirmAsync(string message, string title = "", string okButton = "OK", string cancelButton = "Cancel")
		{
			return Show(message, title, okButton, cancelButton);
		}

		static Task<bool> Show(string message, string title, string okButton, string cancelButton)
		{
			TaskCompletionSource<bool> result = new TaskCompletionSource<bool>();
			Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
			{
				Activity activity = MvxAndroidActivities.Top;
				if (activity == null)
				{
					result.SetException(new MvxException("No activity to show the dialog '{0}' on", message));
					return;
				}
				AlertDialog.Builder builder = new AlertDialog.Builder(activity).SetTitle(title).SetMessage(message)
					.SetPositiveButton(okButton, (sender, args) => result.TrySetResult(true));
				if (cancelButton != null)
					builder.SetNegativeButton(cancelButton, (sender, args) => result.TrySetResult(false));
				AlertDialog dialog = builder.Create();
				dialog.DismissEvent += (sender, args) => result.TrySetResult(false);
				dialog.Show();
			});
			return result.Task;
		}
	}

	/// <summary>
	/// The plugin's resource ids; the app's Resource.UpdateIdValues sets them.
	/// </summary>
	public static class Resource
	{
		public static class String
		{
			public static int library_name;
		}
	}
}

namespace Cirrious.MvvmCross.Droid.FullFragging
{
	/// <summary>
	/// The library's resource ids; the app's Resource.UpdateIdValues sets them.
	/// </summary>
	public static class Resource
	{
		public static class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}
