// Stand-in: the Raygun error-reporting API (api.raygun.io): takes the error entries that the app's
// Raygun client posts with its API key and writes each to the log.
using System;
using System.Text.Json;

namespace Services
{
	public static class RaygunApi
	{
		[Route("api.raygun.io", "/entries", "POST")]
		private static Reply Entries(Request request)
		{
			if (!request.Headers.TryGetValue("X-ApiKey", out var key) || key.Length == 0)
				return Reply.Error(403);
			using (var entry = JsonDocument.Parse(request.Body))
			{
				var error = entry.RootElement.GetProperty("Details").GetProperty("Error");
				Console.Error.WriteLine("raygun entry: " + error.GetProperty("ClassName").GetString() + ": " + error.GetProperty("Message").GetString());
			}
			return new Reply { Status = 202 };
		}
	}
}
