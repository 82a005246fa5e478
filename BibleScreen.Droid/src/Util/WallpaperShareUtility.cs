using Android.App;
using Android.Content;
using Android.Net;
using Android.Support.V4.Content;
using Java.IO;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Utility class with methods for sharing wallpaper images.
	/// </summary>
	public static class WallpaperShareUtility
	{
		/// <summary>
		/// Add a sharable URI path to an <see cref="Intent"/>.
		/// 
		/// NOTE: See <see cref="GetSharableFileUri"/>.
		/// </summary>
		public static void ShareFileInIntent(Intent intent, File file)
		{
			var uri = GetSharableFileUri(file);
			setFileSharingPermissions(intent);
			intent.PutExtra(Intent.ExtraStream, uri);
		}

		/// <summary>
		/// Configures a <see cref="FileProvider"/> to expose a <see cref="File"/> so it can be shared
		/// with other apps. (For instance in an intent.)
		/// </summary>
		public static Uri GetSharableFileUri(File file)
		{
			// The authority must match a FileProvider declared as the package name plus
			// ".fileprovider", and the file must lie under its configured paths. Otherwise
			// GetUriForFile throws.
			return FileProvider.GetUriForFile(Application.Context, Application.Context.PackageName + ".fileprovider", file);
		}
		
		public static void setFileSharingPermissions(Intent intent)
		{
			// Lets the receiving app read the content URI without needing its own storage
			// permission.
			intent.AddFlags(ActivityFlags.GrantReadUriPermission);
		}
	}
}
