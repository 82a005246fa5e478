namespace Lorvinix.Mobile
{
	/// <summary>
	/// An abstraction to support synchronizing cookies between different web views.
	/// </summary>
	public interface ICookieSyncService
	{
		/// <summary>
		/// Starts tasks that respond to changes of either the native cookie store or web view cookie store, and keeps them synchronized.
		/// </summary>
		void Start();
	}
}
