using System;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Event arguments for network connectivity state changes.
	/// </summary>
	public sealed class NetworkConnectivityChangedEventArgs : EventArgs
	{
		private readonly bool m_wasConnected;
		private readonly bool m_isConnected;
		private readonly bool m_wasWifi;
		private readonly bool m_isWifi;

		/// <summary>
		/// Old and new values are both carried so handlers can tell a connect or disconnect from a
		/// switch between wifi and another network while staying connected.
		/// </summary>
		public NetworkConnectivityChangedEventArgs(bool wasConnected, bool isConnected, bool wasWifi, bool isWifi)
		{
			m_wasConnected = wasConnected;
			m_isConnected = isConnected;
			m_wasWifi = wasWifi;
			m_isWifi = isWifi;
		}


		/// <summary>
		/// The previous network connectivity state
		/// </summary>
		public bool WasConnected
		{
			get { return m_wasConnected; }
		}

		/// <summary>
		/// The new (current) network connectivity state
		/// </summary>
		public bool IsConnected
		{
			get { return m_isConnected; }
		}

		/// <summary>
		/// The previous wifi network state
		/// </summary>
		public bool WasWifi
		{
			get { return m_wasWifi; }
		}

		/// <summary>
		/// The new (current) wifi network state
		/// </summary>
		public bool IsWifi
		{
			get { return m_isWifi; }
		}
	}
}
