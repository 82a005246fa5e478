namespace Lorvinix.Mobile.Android.Raygun
{
	/// <summary>
	/// Logger implementtion that sends errors to raygun.
	/// </summary>
	public class RaygunLogger : AndroidLogger
	{
		private readonly LogLevel m_raygunLogLevel;

		/// <summary>
		/// Constructs a RaygunLogger instance. Should only be called by <see cref="LibronixLogManager"/>.
		/// </summary>
		public RaygunLogger(string name, LogLevel logLevel = LogLevel.Debug, LogLevel raygunLogLevel = LogLevel.Error) : base(name, logLevel)
		{
			m_raygunLogLevel = raygunLogLevel;
		}

		protected override void LogMessage(SimpleLoggerCore.LogLevel level, string message, object[] args)
		{
			// The message is always written to the Android log first, at every level.
			base.LogMessage(level, message, args);

			// Report errors to raygun.
			if (level >= m_raygunLogLevel)
			{
				// Sends the raw format and arguments, not the formatted message.
				RaygunUtility.LogError(message, args);
			}
		}
	}
}
