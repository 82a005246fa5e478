using Android.App;
using Android.Content;
using Android.Net;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Utility methods for checking on network connectivity.
	/// </summary>
	public sealed class NetworkConnectivityUtility
	{
		/// <summary>
		/// Returns true if this device is considered to be online.
		/// </summary>
		public static bool IsConnected()
		{
			var info = GetActiveNetworkInfo();
			// Requires the Connected state, so connecting or suspended networks count as offline.
			return null != info && info.GetState() == NetworkInfo.State.Connected;
		}

		/// <summary>
		/// Returns the active network info object.
		/// 
		/// This can return null if there is no active (connectable) network.
		/// </summary>
		public static NetworkInfo GetActiveNetworkInfo()
		{
			// ActiveNetworkInfo is null when no network is active.
			return ((ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
		}
	}
}
