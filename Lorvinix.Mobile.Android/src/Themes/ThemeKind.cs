/*
 * Lists the selectable themes: normal, low light and sepia.
 */
namespace Lorvinix.Mobile.Android.Themes
{
    public enum ThemeKind
    {
        Normal,
        LowLight,
        Sepia
    }
}
