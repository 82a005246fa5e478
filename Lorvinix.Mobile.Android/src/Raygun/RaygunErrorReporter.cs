using System;

namespace Lorvinix.Mobile.Android.Raygun
{
	/// <summary>
	/// Simple wrapper around raygun error reporting.
	/// </summary>
	public class RaygunErrorReporter : IErrorReporter
	{
		public RaygunErrorReporter()
		{
		}

		/// <summary>
		/// Logs the error to raygun.
		/// </summary>
		public void LogError(string messageFormat, params object[] args)
		{
			// Forwards the message format and its arguments to RaygunUtility unchanged.
			RaygunUtility.LogError(messageFormat, args);
		}

		/// <summary>
		/// Logs the error to raygun.
		/// </summary>
		public void LogError(Exception ex, string messageFormat, params object[] args)
		{
			RaygunUtility.LogError(ex, messageFormat, args);
		}
	}
}
