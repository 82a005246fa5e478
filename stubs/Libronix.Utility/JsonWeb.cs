// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// JSON web service requests, handed on to HttpClient.
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Libronix.Utility.Net;

namespace Libronix.Utility.Json.Web
{
	/// <summary>
	/// Base of response types: a property named after each expected HTTP status (e.g. OK,
	/// NotFound) receives that answer's JSON body, or true when it is a bool.
	/// </summary>
	public abstract class AutoWebServiceResponse
	{
	}

	public sealed class WebServiceRequestSettings
	{
		public string UserAgent { get; set; }

		/// <summary>
		/// Sent as the Authorization header.
		/// </summary>
		public string AuthorizationHeader { get; set; }
	}

	/// <summary>
	/// A GET of a JSON resource whose answer fills a response of type TResponse. A status with no
	/// property of its name, or no answer at all, throws WebServiceException.
	/// </summary>
	public sealed class AutoWebServiceRequest<TResponse>
	{
		public AutoWebServiceRequest(Uri uri)
		{
			m_uri = uri;
		}

		public JsonInputSettings JsonInputSettings { get; set; }

		public WebHeaderCollection AdditionalHeaders { get; set; }

		public AutoWebServiceRequest<TResponse> WithSettings(WebServiceRequestSettings settings)
		{
			m_settings = settings;
			return this;
		}

		public TResponse GetResponse()
		{
			return GetResponseAsync().GetAwaiter().GetResult();
		}

		public async Task<TResponse> GetResponseAsync()
		{
			using (var request = new HttpRequestMessage(HttpMethod.Get, m_uri))
			{
				request.Headers.TryAddWithoutValidation("Accept", "application/json");
				if (m_settings != null && m_settings.UserAgent != null)
					request.Headers.TryAddWithoutValidation("User-Agent", m_settings.UserAgent);
				if (m_settings != null && m_settings.AuthorizationHeader != null)
					request.Headers.TryAddWithoutValidation("Authorization", m_settings.AuthorizationHeader);
				if (AdditionalHeaders != null)
				{
					foreach (string name in AdditionalHeaders)
						request.Headers.TryAddWithoutValidation(name, AdditionalHeaders[name]);
				}

				HttpStatusCode status;
				string body;
				try
				{
					using (var response = await s_client.SendAsync(request).ConfigureAwait(false))
					{
						status = response.StatusCode;
						body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					}
				}
				catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
				{
					throw new WebServiceException("Request failed: " + m_uri, e);
				}

				var property = typeof(TResponse).GetProperty(status.ToString(), BindingFlags.Public | BindingFlags.Instance);
				if (property == null)
					throw new WebServiceException(StringUtility.FormatInvariant("Unexpected status {0} ({1}) from {2}", (int) status, status, m_uri));

				var result = Activator.CreateInstance<TResponse>();
				property.SetValue(result, property.PropertyType == typeof(bool) ? true : JsonUtility.FromJson(body, property.PropertyType, JsonInputSettings));
				return result;
			}
		}

		private static readonly HttpClient s_client = new HttpClient();
		private readonly Uri m_uri;
		private WebServiceRequestSettings m_settings;
	}
}
