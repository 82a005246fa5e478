/*
 * Static helpers that resolve MvvmCross services on each call and wrap arguments in an
 * MvxViewModelRequest. ShowViewModel hands the request to the view dispatcher and returns its
 * result. LoadViewModel builds a request with no bundles or requester, passes args as parameter
 * values and savedState to the loader, and returns the new view model without showing it.
 */
using System.Diagnostics.Contracts;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using System.Collections.Generic;

namespace Lorvinix.Mobile.ViewModels.Util
{
    public static class MvxViewModelUtility
    {
        /// <summary>
        /// This helps to reduce compile-time errors that are possible when loading ViewModels in XAML.
        /// </summary>
        public static bool ShowViewModel<T>(IMvxBundle bundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            IMvxViewDispatcher viewDispatcher = Cirrious.CrossCore.Mvx.Resolve<IMvxViewDispatcher>();

            return viewDispatcher.ShowViewModel(new MvxViewModelRequest(typeof(T), bundle, presentationBundle, requestedBy));
        }

        public static T LoadViewModel<T>(IDictionary<string, string> args = null, IMvxBundle savedState = null) where T : IMvxViewModel
        {
            // The loaded view model is cast to T, so the loader must return an instance of the
            // requested type.
            return (T)LoadViewModel(typeof(T), args, savedState);
        }

        public static IMvxViewModel LoadViewModel(System.Type viewModelType, IDictionary<string, string> args = null, IMvxBundle savedState = null)
        {
            IMvxViewModelLoader viewModelLoader = Cirrious.CrossCore.Mvx.Resolve<IMvxViewModelLoader>();

            return viewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType, null, null, null) { ParameterValues = args }, savedState);
        }
    }
}
