// Stand-in: working replacement of ModernHttpClient (the native HTTP handler) and the library resource classes that the app's Resource.Designer.cs assigns (ModernHttpClient, Splat), written from their callers in this repo.
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
	/// <summary>
	/// HTTP over the device's network: fails at once while the device is offline.
	/// </summary>
	public class NativeMessageHandler : HttpClientHandler
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			if (!Android.Device.IsConnected)
				throw new WebException("Unable to resolve host \"" + request.RequestUri.Host + "\": No address associated with hostname", WebExceptionStatus.NameResolutionFailure);
			return base.SendAsync(request, cancellationToken);
		}
	}

	public class Resource
	{
		public class String
		{
			public static int library_name = 2130837504;
		}
	}
}

namespace Splat
{
	public class Resource
	{
		public class String
		{
			public static int library_name = 2130837504;
		}
	}
}
