/*
 * Declares the callback contract an implementer uses to receive refresh requests.
 */
namespace Lorvinix.Mobile.Android.Views
{
	public interface IOnRefreshListener
	{
		void OnRefresh();
	}
}
