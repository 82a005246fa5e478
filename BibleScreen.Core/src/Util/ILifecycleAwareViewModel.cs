/*
 * Lets a view model receive focus changes and a teardown notice from its view.
 */
namespace BibleScreen.Core.Util
{
    public interface ILifecycleAwareViewModel
    {
        void IsFocusedChanged(bool isFocused);
        void ViewDestroyed();
    }
}
