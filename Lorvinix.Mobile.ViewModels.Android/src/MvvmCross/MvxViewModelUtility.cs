namespace Lorvinix.Mobile.ViewModels.Android.MvvmCross
{
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using global::Android.OS;

    public static class MvxViewModelUtility
    {
        /// <summary>
        /// The expected key name used for the incoming view model request inside the <see cref="Bundle"/> containing the fragments arguments.
        /// </summary>
        private const string MvxViewModelRequest = "__mvxViewModelRequest";

        /// <summary>
        /// Serializes the view model request.
        /// </summary>
        /// <param name="request">Request.</param>
        public static Bundle SerializeFragmentRequest(MvxViewModelRequest request)
        {
            // The bundle holds only the serialized request, ready to set as fragment arguments.
            var bundle = new Bundle();

            // Needs setup to have registered the navigation serializer; Resolve throws otherwise.
            var serializedRequest = Mvx.Resolve<IMvxNavigationSerializer>()
                                       .Serializer.SerializeObject(request);

            // The key must match what the fragment reads back to rebuild its view model.
            bundle.PutString(MvxViewModelRequest, serializedRequest);

            return bundle;
        }
    }
}
