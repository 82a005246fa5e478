/*
 * Builds a spannable whose entire text is clickable and optionally resized, and installs it on a
 * TextView together with the movement method that lets taps reach the span.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;

namespace Lorvinix.Mobile.Android
{
    public static class SpannableUtility
    {
        public static void SetClickableSpan(
            TextView view,
            string text,
            int? fontSize,
            ClickableSpan clickable)
        {
            view.TextFormatted = CreateClickableSpanSpannable(text, fontSize, clickable);
            // Without LinkMovementMethod, set in SetSpansClickable, the TextView does not dispatch
            // taps to the span's OnClick.
            SetSpansClickable(view);
        }

        public static ISpannable CreateClickableSpanSpannable(
            string text,
            int? fontSize,
            ClickableSpan clickable)
        {
            var spanned = new SpannableStringBuilder();
            spanned.Append(text);

            // apply click handler
            spanned.SetSpan(clickable, 0, text.Length, SpanTypes.ExclusiveExclusive);
            // AbsoluteSizeSpan takes its size in pixels. Both spans cover 0 to text.Length, and
            // ExclusiveExclusive keeps text inserted at either edge outside them.
            if(fontSize != null)
            {
                // apply font styling
                spanned.SetSpan(
                    new AbsoluteSizeSpan(fontSize.Value),
                    0,
                    text.Length,
                    SpanTypes.ExclusiveExclusive);
            }

            return spanned;
        }

        public static void SetSpansClickable(TextView view)
        {
            view.MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;
        }
    }
}
