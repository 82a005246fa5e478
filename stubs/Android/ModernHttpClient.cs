// Stand-in: working replacement of ModernHttpClient (the native HTTP handler) and the library resource classes that the app's Resource.Designer.cs assigns (ModernHttpClient, Splat), written from their callers in this repo.
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
	/// <summary>
	/// HTTP over the device's network: fails while the device is offline, as a real lookup does,
	/// after the call has returned.
	/// </summary>
	public class NativeMessageHandler : HttpClientHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			await Task.Yield();
			if (!Android.Device.IsConnected)
				throw new WebException("Unable to resolve host \"" + request.RequestUri.Host + "\": No address associated with hostname", WebExceptionStatus.NameResolutionFailure);
			return await base.SendAsync(request, cancellationToken);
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
