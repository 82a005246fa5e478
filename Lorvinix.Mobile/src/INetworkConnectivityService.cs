using System.ComponentModel;

namespace Lorvinix.Mobile
{
	/// <summary>
	/// Possible network connectivity types.
	/// </summary>
	public enum NetworkConnectivityType
	{
		/// <summary>
		/// No connectivity.
		/// </summary>
		None,

		/// <summary>
		/// Connected via wifi.
		/// </summary>
		Wifi,

		/// <summary>
		/// Connected via mobile network.
		/// </summary>
		Mobile,
	}

	/// <summary>
	/// An abstraction for network connectivity service information.
	/// </summary>
	public interface INetworkConnectivityService : INotifyPropertyChanged
	{
		/// <summary>
		/// The current connectivity type.
		/// </summary>
		NetworkConnectivityType ConnectivityType { get; }
	}
}
