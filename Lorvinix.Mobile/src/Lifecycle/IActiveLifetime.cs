namespace Lorvinix.Mobile.Lifecycle
{
	/// <summary>
	/// Interface to a type that can be inspected to see if it is active.
	/// </summary>
	public interface IActiveLifetime
	{
		/// <summary>
		/// Returns true if the object is currently activated.
		/// </summary>
		bool IsActive { get; }
	}
}
