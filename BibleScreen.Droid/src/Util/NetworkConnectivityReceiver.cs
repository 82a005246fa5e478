using Android.Content;
using Android.Net;
using Cirrious.CrossCore;
using Libronix.Utility.IfNotNull;
using System;
using Android.Util;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// A broadcast receiver that sends updates to an abstract
	/// connectivity state update method.
	/// </summary>
	public abstract class NetworkConnectivityReceiver : BroadcastReceiver
	{
		private const string c_tag = nameof(NetworkConnectivityReceiver);

		/// <summary>
		/// Called when the connectivity state has been updated.
		/// </summary>
		protected internal abstract void OnStateUpdated(NetworkInfo networkInfo);


		/// <summary>
		/// Receives announcements about connectivity changes and passes them into
		/// <see cref="OnStateUpdated"/>.
		/// </summary>
		public override void OnReceive(Context context, Intent intent)
		{
			// Only the connectivity action is handled; other intents are ignored.
			if (intent.Action.Equals(ConnectivityManager.ConnectivityAction))
			{
				// Reads the current active network rather than the intent extras. This is null
				// when no network is active.
				var networkInfo = NetworkConnectivityUtility.GetActiveNetworkInfo();
				Mvx.TaggedTrace(c_tag, $"OnReceive isConnected={networkInfo != null && networkInfo.IsConnected}, type={networkInfo.IfNotNull(x => x.Type.ToString())}");
				OnStateUpdated(networkInfo);
			}
		}

		/// <summary>
		/// Registers a new connectivity receiver.
		/// </summary>
		public static NetworkInfo RegisterReciever(Context context, NetworkConnectivityReceiver receiver)
		{
			if (null == context)				
			{
				throw new ArgumentNullException("context");			
			}

			if (null == receiver)				
			{
				throw new ArgumentNullException("receiver");			
			}

			var filter = new IntentFilter();
			filter.AddAction(ConnectivityManager.ConnectivityAction);
			// Registering before querying means a change occurring between the two still arrives
			// as a broadcast.
			context.RegisterReceiver(receiver, filter);
			var networkInfo = NetworkConnectivityUtility.GetActiveNetworkInfo();
			Mvx.TaggedTrace(c_tag, $"RegisterReciever isConnected={networkInfo != null && networkInfo.IsConnected}, type={networkInfo.IfNotNull(x => x.Type.ToString())}");
			return networkInfo;
		}

		/// <summary>
		/// Unregisters a network connectivity receiver.
		/// </summary>
		public static void UnregisterReceiver(Context context, NetworkConnectivityReceiver receiver)
		{
			// Android throws if this receiver is not registered with the context.
			context.UnregisterReceiver(receiver);
		}
	}
}
