/*
 * Writes messages from the logging base class to Android's system log, using the logger's name as
 * the tag. LogMessage formats the message with its arguments once, then picks the Android log call
 * that matches the level.
 */
using Android.Util;

namespace Lorvinix.Mobile.Android
{
	/// <summary>
	/// Android logger implementation.
	/// </summary>
	public class AndroidLogger : SimpleLoggerCore
	{
		private readonly string m_tag;

		/// <summary>
		/// Constructs an AndroidLogger instance. Should only be called by <see cref="LibronixLogManager"/>.
		/// </summary>
		public AndroidLogger(string name, LogLevel level = LogLevel.Debug) : base(name, level)
		{
			m_tag = name;
		}

		protected override void LogMessage(SimpleLoggerCore.LogLevel level, string message, object[] args)
		{
			var logMessage = FormatMessage(message, args);

			switch (level)
			{
				case SimpleLoggerCore.LogLevel.Debug:
					global::Android.Util.Log.Debug(m_tag, logMessage);
					break;

				case SimpleLoggerCore.LogLevel.Info:
					global::Android.Util.Log.Info(m_tag, logMessage);
					break;

				case SimpleLoggerCore.LogLevel.Warn:
					global::Android.Util.Log.Warn(m_tag, logMessage);
					break;

				case SimpleLoggerCore.LogLevel.Error:
					global::Android.Util.Log.Error(m_tag, logMessage);
					break;

				case SimpleLoggerCore.LogLevel.Fatal:
					// Android's log has no fatal call, so fatal messages go to the error log with
					// a "Fatal: " prefix.
					global::Android.Util.Log.Error(m_tag, "Fatal: " + logMessage);
					break;

				default:
					// A level with no case here writes two Wtf entries: one naming the level, then
					// the message itself.
					global::Android.Util.Log.Wtf(m_tag, "Log level not supported {0}", level);
					global::Android.Util.Log.Wtf(m_tag, logMessage);
					break;
			}
		}
	}
}
