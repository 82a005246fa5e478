/*
 * Calls the presenter's generic RegisterViewModelAtHost and UnRegisterViewModelAtHost through
 * reflection. This lets a view model type that is known only at run time serve as the type
 * argument.
 */
namespace Lorvinix.Mobile.ViewModels.Android.MvvmCross
{
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.Droid.Fragging.Presenter;

    using System;

    public static class FragmentHostUtility
    {
        public static void RegisterViewModelAtHost(IMvxFragmentHost host, IMvxFragmentsPresenter presenter, Type viewModelType)
        {
            // The lookup is by name on the presenter's runtime type. It yields null if no such
            // public method exists, and it throws AmbiguousMatchException if several overloads
            // share the name.
            var method = presenter.GetType()
                                  .GetMethod("RegisterViewModelAtHost");

            var generic = method.MakeGenericMethod(viewModelType);

            generic.Invoke(presenter, new object[] { host });
        }

        public static void UnRegisterViewModelAtHost(IMvxFragmentsPresenter presenter, Type viewModelType)
        {
            var method = presenter.GetType()
                                  .GetMethod("UnRegisterViewModelAtHost");

            var generic = method.MakeGenericMethod(viewModelType);

            generic.Invoke(presenter, new object[0]);
        }
    }
}
