// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
namespace Libronix.Utility.Preferences
{
	/// <summary>
	/// Stores typed user preferences by key.
	/// </summary>
	public interface IPreferencesManager
	{
	}
}
