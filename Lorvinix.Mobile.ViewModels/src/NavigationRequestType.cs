/*
 * Tells link-click navigation requests apart from every other kind.
 */
namespace Lorvinix.Mobile.ViewModels
{
    public enum NavigationRequestType
    {
        LinkClicked,

        Other,
    }
}
