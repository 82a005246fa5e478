using BibleScreen.Core.Services;
using ModernHttpClient;
using System.Net.Http;

namespace BibleScreen.Droid.Services
{
	/// <summary>
	/// Default (Android) implementation of <see cref="IHttpClientService"/>.
	/// </summary>
	public sealed class HttpClientService : IHttpClientService
	{
		/// <summary>
		/// Each call creates a new client on the native stack, and the caller owns its disposal.
		/// </summary>
		public HttpClient CreateHttpClient()
		{
			// Uses the native Android HTTP stack.
			return new HttpClient(new NativeMessageHandler());
		}
	}
}
