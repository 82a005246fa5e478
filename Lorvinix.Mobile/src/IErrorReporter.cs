using System;

namespace Lorvinix.Mobile
{
	/// <summary>
	/// Provides a common interface for reporting errors.
	/// </summary>
	public interface IErrorReporter
	{
		/// <summary>
		/// Logs an error message.
		/// </summary>
		void LogError(string messageFormat, params object[] args);

		/// <summary>
		/// Logs an exception with an associated message.
		/// </summary>
		void LogError(Exception ex, string messageFormat, params object[] args);
	}
}
