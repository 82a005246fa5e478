// Stand-in: small replacement of the Raygun crash-reporting client, written from its caller
// (Lorvinix.Mobile.Android.Raygun.RaygunUtility): posts each error as JSON to the Raygun API.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Mindscape.Raygun4Net
{
	public sealed class RaygunClient
	{
		private const string c_entriesUrl = "https://api.raygun.io/entries";
		private static readonly HttpClient s_httpClient = new HttpClient();
		private readonly string m_apiKey;

		public RaygunClient(string apiKey)
		{
			m_apiKey = apiKey;
		}

		/// <summary>
		/// Posts the error with its custom data; a failure to post is written to the console and
		/// never reaches the caller.
		/// </summary>
		public Task SendInBackground(Exception exception, IDictionary<string, string> userCustomData)
		{
			var entry = new
			{
				OccurredOn = DateTime.UtcNow,
				Details = new
				{
					Error = new { ClassName = exception.GetType().FullName, exception.Message, StackTrace = exception.StackTrace },
					UserCustomData = userCustomData,
				},
			};
			var request = new HttpRequestMessage(HttpMethod.Post, c_entriesUrl) { Content = new StringContent(JsonConvert.SerializeObject(entry), Encoding.UTF8, "application/json") };
			request.Headers.Add("X-ApiKey", m_apiKey);
			return Task.Run(async () =>
			{
				try
				{
					(await s_httpClient.SendAsync(request).ConfigureAwait(false)).EnsureSuccessStatusCode();
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("Raygun: error not sent: " + ex.Message);
				}
			});
		}
	}
}

namespace Mindscape.Raygun4Net.Xamarin.Android
{
	public class Resource
	{
		public class String
		{
			public static int library_name = 0;
		}
	}
}
