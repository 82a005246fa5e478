// Stand-in: working replacement of Mono.Android's Android.Widget.Toast, written from its callers in this repo: a shown toast is recorded in Device.Toasts.
using Android.Content;

namespace Android.Widget
{
	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	/// <summary>
	/// A short message over the screen.
	/// </summary>
	public class Toast : Java.Lang.Object
	{
		readonly string m_text;

		Toast(string text) => m_text = text;

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

		public void Show() => Device.Post(() => Device.Toasts.Add(m_text));
	}
}
