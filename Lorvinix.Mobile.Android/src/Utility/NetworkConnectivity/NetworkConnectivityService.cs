/*
 * Tracks whether the device is on Wi-Fi, on mobile data or offline. The constructor registers a
 * receiver for connectivity broadcasts on the application context and then reads the state once.
 * Each broadcast re-reads the active network. PropertyChanged for ConnectivityType is raised only
 * when the newly classified type differs from the stored one.
 */
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Net;
using Libronix.Utility;

namespace Lorvinix.Mobile.Android.Utility.NetworkConnectivity
{
	/// <summary>
	/// Connectivity of the device, kept current by the system's connectivity broadcasts for the
	/// life of the app.
	/// </summary>
	public sealed class NetworkConnectivityService : INetworkConnectivityService
	{
		private NetworkConnectivityType m_connectivityType;

		public NetworkConnectivityService()
		{
			var filter = new IntentFilter();
			filter.AddAction(ConnectivityManager.ConnectivityAction);
			Application.Context.RegisterReceiver(new ConnectivityReceiver(this), filter);
			Update();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public NetworkConnectivityType ConnectivityType
		{
			get { return m_connectivityType; }
		}

		private void Update()
		{
			NetworkInfo info = NetworkConnectivityUtility.GetActiveNetworkInfo(Application.Context);
			// No active network, or one that is not connected, counts as None; any connected type
			// other than Wi-Fi, for example Ethernet, counts as Mobile.
			NetworkConnectivityType type = info == null || !info.IsConnected ? NetworkConnectivityType.None :
				info.Type == global::Android.Net.ConnectivityType.Wifi ? NetworkConnectivityType.Wifi : NetworkConnectivityType.Mobile;

			if (type != m_connectivityType)
			{
				m_connectivityType = type;
				NotifyPropertyChangedUtility.Raise(PropertyChanged, this, "ConnectivityType");
			}
		}

		private sealed class ConnectivityReceiver : BroadcastReceiver
		{
			private readonly NetworkConnectivityService m_service;

			public ConnectivityReceiver(NetworkConnectivityService service)
			{
				m_service = service;
			}

			public override void OnReceive(Context context, Intent intent)
			{
				m_service.Update();
			}
		}
	}
}
