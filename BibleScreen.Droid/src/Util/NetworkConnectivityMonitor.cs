using Android.App;
using Android.Net;
using Android.OS;
using Cirrious.CrossCore;
using Java.Lang;
using Libronix.Utility.IfNotNull;
using System;
using EventHandler = System.EventHandler;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Monitors the state of the connectivity in the phone.
	/// </summary>
	public sealed class NetworkConnectivityMonitor
	{
		private const string c_tag = nameof(NetworkConnectivityMonitor);

		private readonly Handler m_handler;
		private NetworkConnectivityReceiver m_networkReceiver;
		private bool m_connected;
		private bool m_wifi;

		/// <summary>
		/// Construct a new connectivity monitor.
		/// Will start off with a false prior for connection state.
		/// </summary>
		public NetworkConnectivityMonitor()
		{
			// The Handler created below binds to the current thread's looper. Updates are meant to
			// be applied and raised on the main thread, so other threads are rejected.
			if (Looper.MainLooper != Looper.MyLooper())
			{
				throw new IllegalStateException("Not created from main thread");
			}

			m_handler = new Handler();
		}

		/// <summary>
		/// Occurs when the network connectivity changes.
		/// </summary>
		public event EventHandler<NetworkConnectivityChangedEventArgs> NetworkConnectivityChanged = (s, e) => { };

		/// <summary>
		/// Returns true if connected to the network.
		/// </summary>
		public bool Connected
		{
			get { return m_connected; }
		}

		/// <summary>
		/// Returns true if connected to the network via wifi.
		/// </summary>
		public bool ConnectedToWifi
		{
			get { return m_wifi; }
		}

		private bool Monitoring
		{
			get
			{
				return null != m_networkReceiver;
			}
		}

		/// <summary>
		/// Start monitoring.
		/// </summary>
		public void StartMonitoring()
		{
			// Calls made while already monitoring do nothing, so the receiver is registered at
			// most once.
			if (!Monitoring)
			{
				m_networkReceiver = new OurNetworkConnectivityReceiver(this);
				var networkInfo = NetworkConnectivityReceiver.RegisterReciever(Application.Context, m_networkReceiver);
				// The initial state comes from the active network at registration time. No event
				// is raised for it.
				m_connected = (null != networkInfo && networkInfo.IsConnected);
				m_wifi = (m_connected && networkInfo.Type == ConnectivityType.Wifi);
				Mvx.TaggedTrace(c_tag, $"Started monitoring, connected={m_connected}, wifi={m_wifi}");
			}
		}

		/// <summary>
		/// Stop monitoring.
		/// </summary>
		public void StopMonitoring()
		{
			if (Monitoring)
			{
				NetworkConnectivityReceiver.UnregisterReceiver(Application.Context, m_networkReceiver);
				// Clearing the receiver makes Monitoring false, which also stops updates that were
				// already posted from being dispatched.
				m_networkReceiver = null;
			}
		}

		private class OurNetworkConnectivityReceiver : NetworkConnectivityReceiver
		{
			private readonly NetworkConnectivityMonitor m_monitor;

			public OurNetworkConnectivityReceiver(NetworkConnectivityMonitor monitor)
			{
				m_monitor = monitor;
			}

			protected internal override void OnStateUpdated(NetworkInfo networkInfo)
			{
				// The new values are captured on the broadcast thread, before posting; the
				// previous ones are read when the update runs, after any update posted before it.
				var isConnected = (null != networkInfo) && networkInfo.IsConnected;
				var isWifi = isConnected && networkInfo.Type == ConnectivityType.Wifi;
				// The state is written and the event raised on the handler's (main) thread.
				m_monitor.m_handler.Post(() =>
				{
					var wasConnected = m_monitor.m_connected;
					var wasWifi = m_monitor.m_wifi;
					// Only dispatch if still monitoring
					if (m_monitor.Monitoring)
					{
						// Raises only when connected or wifi actually changed, so repeated
						// broadcasts with the same state are dropped.
						if (isConnected != wasConnected || isWifi != wasWifi)
						{
							m_monitor.m_connected = isConnected;
							m_monitor.m_wifi = isWifi;
							Mvx.TaggedTrace(c_tag, $"Network changed: connected={isConnected}, wifi={isWifi}");
							m_monitor.NetworkConnectivityChanged(this, new NetworkConnectivityChangedEventArgs(wasConnected, isConnected, wasWifi, isWifi));
						}
					}
				});
			}
		}
	}
}
