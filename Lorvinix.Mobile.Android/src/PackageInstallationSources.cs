namespace Lorvinix.Mobile.Android
{
	/// <summary>
	/// Provides a list of known package names of installation sources.
	/// </summary>
	public static class PackageInstallationSources
	{
		/// <summary>
		/// Package names are compared exactly and are case sensitive.
		/// </summary>
		public static readonly string[] AndroidMarketPackages = new[] { "com.android.vending" /* most common */, "com.google.android.feedback" /* xda.omapzoom.org */ };
		public static readonly string[] AmazonMarketPackages = new[] { "com.amazon.venezia" };
	}
}
