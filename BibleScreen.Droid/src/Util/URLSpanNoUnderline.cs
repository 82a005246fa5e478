using Android.Text.Style;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Since android does not respond to <c>android:textColorLink</c> this is a work around
	/// so that the URL span does not have underlined text.
	/// </summary>
	public class URLSpanNoUnderline : URLSpan
	{
		public URLSpanNoUnderline(string url) : base(url)
		{
		}

		public override void UpdateDrawState(Android.Text.TextPaint drawState)
		{
			base.UpdateDrawState(drawState);
			// Cleared after the base call, which would otherwise leave underlining on.
			drawState.UnderlineText = false;
		}
	}
}
