using Android.App;
using Android.Content;

namespace Lorvinix.Mobile.Android
{
	public static class AndroidApplicationUtility
	{
		/// <summary>
		/// Restarts the app: its launch activity starts again on a new task that replaces the
		/// current one.
		/// </summary>
		public static void RebootApp()
		{
			Context context = Application.Context;
			Intent intent = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
			intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
			context.StartActivity(intent);
		}
	}
}
