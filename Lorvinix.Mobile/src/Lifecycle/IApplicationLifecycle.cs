using System;
using Libronix.Utility;

namespace Lorvinix.Mobile.Lifecycle
{
	/// <summary>
	/// Interface to a type that has knowledge of application lifecycle state.
	/// </summary>
	public interface IApplicationLifecycle
	{
		/// <summary>
		/// Gets a value indicating whether the main application is the active thread.
		/// </summary>
		bool IsActive { get; }

		/// <summary>
		/// Event to signal the main thread getting activated.
		/// </summary>
		event EventHandler<GenericEventArgs<bool>> ApplicationActivated;

		/// <summary>
		/// Event to signal the main thread getting deactivated.
		/// </summary>
		event EventHandler ApplicationDeactivated;
	}
}
