// Stand-in: working replacement of Mono.Android's Android.Net (Uri, connectivity of the device), written from its callers in this repo.
using Android.OS;

namespace Android.Net
{
	public sealed class Uri : Java.Lang.Object, IParcelable
	{
		Uri(string uriString)
			: base(uriString)
		{
		}

		public static Uri Parse(string uriString) => new Uri(uriString ?? throw new Java.Lang.IllegalArgumentException("uriString"));
	}

	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
	}

	/// <summary>
	/// The device's network (<see cref="Device.SetNetwork"/>).
	/// </summary>
	public class ConnectivityManager : Java.Lang.Object
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
		public const string ExtraNoConnectivity = "noConnectivity";

		internal ConnectivityManager()
		{
		}

		/// <summary>
		/// Null while no network is connected.
		/// </summary>
		public NetworkInfo ActiveNetworkInfo => Device.IsConnected ? new NetworkInfo(Device.NetworkType) : null;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo(ConnectivityType type) => Type = type;

		public ConnectivityType Type { get; }

		/// <summary>
		/// Only connected networks are reported.
		/// </summary>
		public bool IsConnected => true;
		public State GetState() => State.Connected;

		public enum State
		{
			Connected,
		}
	}
}
