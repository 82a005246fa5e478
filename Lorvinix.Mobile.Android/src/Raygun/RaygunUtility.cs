using System;
using System.Collections.Generic;
using Libronix.Utility;
using Mindscape.Raygun4Net;

namespace Lorvinix.Mobile.Android.Raygun
{
	/// <summary>
	/// Sends errors to raygun with the API key from the app's configuration ("RaygunApiKey").
	/// </summary>
	public static class RaygunUtility
	{
		private static readonly Lazy<RaygunClient> s_client = new Lazy<RaygunClient>(() => new RaygunClient(ConfigurationUtility.GetString("RaygunApiKey")));

		public static void LogError(string messageFormat, params object[] args)
		{
			LogError(null, messageFormat, args);
		}

		/// <summary>
		/// The formatted message goes along as custom data; without an exception, one carrying the
		/// message is sent in its place.
		/// </summary>
		public static void LogError(Exception ex, string messageFormat, params object[] args)
		{
			string message = args == null || args.Length == 0 ? messageFormat : StringUtility.FormatInvariant(messageFormat, args);
			s_client.Value.SendInBackground(ex ?? new Exception(message), new Dictionary<string, string> { { "Message", message } });
		}
	}
}
