// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Networking helpers and OAuth headers.
using System;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;

namespace Libronix.Utility.Net
{
	/// <summary>
	/// A web service call failed: no answer, or an answer the caller does not expect.
	/// </summary>
	public sealed class WebServiceException : Exception
	{
		public WebServiceException(string message, Exception innerException = null)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Holds the cookies shared by the app's web views (one per app).
	/// </summary>
	public sealed class CookieManager
	{
	}

	public static class HttpWebRequestUtility
	{
		/// <summary>
		/// "Name/Version (OS)", the version being that of the type's assembly, e.g.
		/// "BibleScreen/1.2.0.0 (Ubuntu 24.04 LTS)".
		/// </summary>
		public static string CreateUserAgent(string applicationName, Type type)
		{
			return StringUtility.FormatInvariant("{0}/{1} ({2})", applicationName, type.Assembly.GetName().Version, RuntimeInformation.OSDescription.Replace('(', '[').Replace(')', ']'));
		}

		/// <summary>
		/// The response as an HttpWebResponse; a failure or error status throws WebException.
		/// </summary>
		public static HttpWebResponse GetHttpResponse(this HttpWebRequest request)
		{
			return (HttpWebResponse) request.GetResponse();
		}
	}
}

namespace Libronix.Utility.OAuth
{
	public static class OAuthUtility
	{
		/// <summary>
		/// An OAuth 1.0 "Authorization" header value for a consumer without a user token, signed
		/// with PLAINTEXT, with a fresh timestamp and nonce each call.
		/// </summary>
		public static string CreateAuthorizationHeaderValue(string consumerToken, string consumerSecret)
		{
			return StringUtility.FormatInvariant("OAuth oauth_consumer_key=\"{0}\", oauth_signature_method=\"PLAINTEXT\", oauth_signature=\"{1}\", oauth_timestamp=\"{2}\", oauth_nonce=\"{3}\", oauth_version=\"1.0\"",
				Uri.EscapeDataString(consumerToken),
				Uri.EscapeDataString(Uri.EscapeDataString(consumerSecret) + "&"),
				DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture),
				Guid.NewGuid().ToString("N"));
		}
	}
}
