namespace Lorvinix.Mobile.Android.Utility.DateTime
{
	public static class TimeUtility
	{
		/// <summary>
		/// Represents nanoseconds per millisecond
		/// </summary>
		private const long c_conversionNanoSecondsPerMillisecond = 1000000;

		/// <summary>
		/// Represents milliseconds per second
		/// </summary>
		private const long c_conversionMillisecondsPerSecond = 1000;

		/// <summary>
		/// Represents seconds per minute
		/// </summary>
		private const long c_conversionSecondsPerMinute = 60;

		/// <summary>
		/// Represents minutes per hour
		/// </summary>
		private const long c_conversionMinutesPerHour = 60;

		/// <summary>
		/// Represents hours per day
		/// </summary>
		private const long c_conversionHoursPerDay = 24;


		/// <summary>
		/// Converts nanoseconds to milliseconds.
		/// </summary>
		public static long NanosecondsToMilliseconds(long nanoseconds)
		{
			// Integer division truncates toward zero: 1999999 ns gives 1 ms.
			return nanoseconds / c_conversionNanoSecondsPerMillisecond;
		}

		/// <summary>
		/// Converts seconds to milliseconds.
		/// </summary>
		public static long SecondsToMilliseconds(long seconds)
		{
			// Results are not range checked; a long overflows silently, for instance days above
			// roughly 106 million.
			return seconds * c_conversionMillisecondsPerSecond;
		}

		/// <summary>
		/// Converts minutes to milliseconds.
		/// </summary>
		public static long MinutesToMilliseconds(long minutes)
		{
			// Example: 2 minutes gives 2 × 60 = 120 s, which is 120000 ms.
			return SecondsToMilliseconds(minutes * c_conversionSecondsPerMinute);
		}

		/// <summary>
		/// Converts hours to milliseconds.
		/// </summary>
		public static long HoursToMilliseconds(long hours)
		{
			return MinutesToMilliseconds(hours * c_conversionMinutesPerHour);
		}

		/// <summary>
		/// Converts days to milliseconds.
		/// </summary>
		public static long DaysToMilliseconds(long days)
		{
			// Example: 1 day gives 24 h, 1440 min, 86400 s, which is 86400000 ms.
			return HoursToMilliseconds(days * c_conversionHoursPerDay);
		}

		/// <summary>
		/// Converts milliseconds to seconds.
		/// </summary>
		public static double MillisecondsToSeconds(long milliseconds)
		{
			// Converting to double keeps the fraction: 1500 ms gives 1.5 s.
			return milliseconds / (double)c_conversionMillisecondsPerSecond;
		}

		/// <summary>
		/// Converts milliseconds to minutes.
		/// </summary>
		public static double MillisecondsToMinutes(long milliseconds)
		{
			return MillisecondsToSeconds(milliseconds) / c_conversionSecondsPerMinute;
		}

		/// <summary>
		/// Converts milliseconds to hours.
		/// </summary>
		public static double MillisecondsToHours(long milliseconds)
		{
			return MillisecondsToMinutes(milliseconds) / c_conversionMinutesPerHour;
		}

		/// <summary>
		/// Converts milliseconds to days.
		/// </summary>
		public static double MillisecondsToDays(long milliseconds)
		{
			// Example: 43200000 ms gives 43200 s, 720 min, 12 h, which is 0.5 days.
			return MillisecondsToHours(milliseconds) / c_conversionHoursPerDay;
		}
	}
}
