using System;

namespace Lorvinix.Mobile
{
	/// <summary>
	/// An interface for an object that is able to provide a current kind for building service endpoints.
	/// </summary>
	public interface IServiceEndpointKindProvider
	{
		/// <summary>
		/// Raised when <see cref="GetKind"/> should start returning a different value.
		/// </summary>
		event EventHandler KindChanged;

		/// <summary>
		/// Gets the current service endpoint kind.
		/// </summary>
		string GetKind();
	}
}
