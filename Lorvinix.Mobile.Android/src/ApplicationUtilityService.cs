namespace Lorvinix.Mobile.Android
{
	/// <summary>
	/// Implementation of Android application specific utility service API.
	/// </summary>
	public sealed class ApplicationUtilityService : IApplicationUtilityService
	{
		public ApplicationUtilityService()
		{
		}

		/// <summary>
		/// Reboots this Android app.
		/// </summary>
		public void RestartApp()
		{
			// Reboots the app through AndroidApplicationUtility.
			AndroidApplicationUtility.RebootApp();
		}
	}
}
