// Stand-in: the device's network for the app's .NET HTTP (HttpClient and WebRequest take it as their default proxy): requests go through the wrapped proxy while the device is connected, and fail while it is not.
using System;
using System.Net;

namespace Android
{
	public sealed class DeviceNetworkProxy : IWebProxy
	{
		// Nothing listens on port 1 of this machine, so a request while offline is refused at once.
		static readonly Uri s_offline = new Uri("http://127.0.0.1:1");
		readonly IWebProxy m_proxy;

		/// <summary>The proxy to use while connected; null for none.</summary>
		public DeviceNetworkProxy(IWebProxy proxy) => m_proxy = proxy;

		public ICredentials Credentials { get; set; }
		public Uri GetProxy(Uri destination) => Device.IsConnected ? m_proxy?.GetProxy(destination) : s_offline;
		public bool IsBypassed(Uri host) => Device.IsConnected && (m_proxy == null || m_proxy.IsBypassed(host));
	}
}
