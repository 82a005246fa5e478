/*
 * Adapts a .NET delegate to Android's dialog click listener interface, so each click forwards the
 * dialog and the clicked button or item index to it unchanged.
 */
using System;

using Android.Content;

using Java.Lang;

namespace Lorvinix.Mobile.Android
{
    public class ActionDialogClickListener
        : Java.Lang.Object, IDialogInterfaceOnClickListener
    {
        private readonly Action<IDialogInterface, int> m_fn;

        public ActionDialogClickListener(Action<IDialogInterface, int> fn)
        {
            m_fn = fn;
        }

        public void OnClick(IDialogInterface dialog, int which)
        {
            m_fn(dialog, which);
        }
    }
}
