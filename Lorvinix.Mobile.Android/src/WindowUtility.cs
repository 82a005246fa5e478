/*
 * Hides the soft keyboard using the window's decor view token, so it closes for that window
 * regardless of which view inside it holds focus.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Lorvinix.Mobile.Android
{
    public static class WindowUtility
    {
        public static void HideSoftKeyboard(Context context, Window window)
        {
            InputMethodManager inputManager =
                (InputMethodManager) context.GetSystemService(
                    Context.InputMethodService);

            inputManager.HideSoftInputFromWindow(
                window.DecorView.WindowToken,
                HideSoftInputFlags.None);
        }
    }
}
