/*
 * A clickable text span that runs a supplied action on tap and keeps the base span's drawing
 * except for the underline.
 */
using System;

using Android.Text;
using Android.Text.Style;
using Android.Views;

namespace Lorvinix.Mobile.Android
{
    public class NoUnderlineClickableSpan
        : ClickableSpan
    {
        private readonly Action m_fnOnClick;

        public NoUnderlineClickableSpan(Action fnOnClick)
        {
            m_fnOnClick = fnOnClick;
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            // Base styling runs first, so only its underline is turned off afterward.
            base.UpdateDrawState(ds);
            ds.UnderlineText = false;
        }

        public override void OnClick(View widget)
        {
            m_fnOnClick();
        }
    }
}
