namespace Lorvinix.Mobile
{
	/// <summary>
	/// Provides support for application lifecycle functions.
	/// </summary>
	public interface IApplicationUtilityService
	{
		/// <summary>
		/// Restarts the application.
		/// </summary>
		void RestartApp();
	}
}
