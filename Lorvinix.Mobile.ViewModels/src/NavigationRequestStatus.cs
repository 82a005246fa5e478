/*
 * Reports whether a navigation request was handled or left unhandled.
 */
namespace Lorvinix.Mobile.ViewModels
{
    public enum NavigationRequestStatus
    {
        NotHandled,

        Handled,
    }
}
