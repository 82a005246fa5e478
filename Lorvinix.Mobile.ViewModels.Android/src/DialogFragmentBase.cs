/*
 * Abstract base for dialog fragments; it derives from the MvvmCross dialog fragment and adds no
 * members.
 */
namespace Lorvinix.Mobile.ViewModels.Android
{
    using Cirrious.MvvmCross.Binding.Droid.BindingContext;
    using Cirrious.MvvmCross.Droid.Fragging.Fragments;

    public abstract class DialogFragmentBase : MvxDialogFragment
    {
        protected DialogFragmentBase()
        {
        }
    }
}
