/*
 * Decides whether an editor action means Enter, running the callback once per press and reporting
 * the event as handled.
 */
using System;

using Android.Views;
using Android.Views.InputMethods;

namespace Lorvinix.Mobile.Android
{
    public static class EditorActionUtility
    {
        public static bool HandleEnterKey(
            ImeAction action,
            KeyEvent keyEvent,
            Action fn)
        {
            var sawActionInEditorButton = (action == ImeAction.Done);
            var sawKeyAction =
                (action == ImeAction.ImeNull) &&
                !keyEvent.IsCanceled &&
                (keyEvent.KeyCode == Keycode.Enter);
            var sawEnterKey = sawActionInEditorButton || sawKeyAction;

            if(sawEnterKey)
            {
                // For a key event, both key down and key up return true, which consumes the whole
                // press, but fn runs only on key up. For Done, keyEvent is never read.
                if (!sawKeyAction || (keyEvent.Action == KeyEventActions.Up))
                    fn();

                return true;
            }
            return false;
        }
    }
}
