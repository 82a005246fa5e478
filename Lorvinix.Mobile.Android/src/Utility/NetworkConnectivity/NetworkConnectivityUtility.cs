using Android.Content;
using Android.Net;

namespace Lorvinix.Mobile.Android.Utility.NetworkConnectivity
{
	public static class NetworkConnectivityUtility
	{
		/// <summary>
		/// True when the active network is connected; false with no active network.
		/// </summary>
		public static bool IsConnected(Context context)
		{
			NetworkInfo info = GetActiveNetworkInfo(context);
			return info != null && info.IsConnected;
		}

		internal static NetworkInfo GetActiveNetworkInfo(Context context)
		{
			return ((ConnectivityManager) context.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
		}
	}
}
