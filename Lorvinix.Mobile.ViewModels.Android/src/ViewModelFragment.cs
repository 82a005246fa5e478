using Cirrious.MvvmCross.Droid.Fragging.Fragments;
using Cirrious.MvvmCross.ViewModels;

namespace Lorvinix.Mobile.ViewModels.Android
{
    /// <summary>
    /// A fragment whose view model has the given type.
    /// </summary>
    public abstract class ViewModelFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel) base.ViewModel; }
            set { base.ViewModel = value; }
        }
    }
}
