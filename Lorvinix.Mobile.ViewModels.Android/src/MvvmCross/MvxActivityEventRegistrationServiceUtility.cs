/*
 * Adds an extension method that registers an MvvmCross event-source activity for on-created events
 * with the resolved registration service.
 */
namespace Lorvinix.Mobile.ViewModels.Android.MvvmCross
{
    using Cirrious.CrossCore.Droid.Views;

    public static class MvxActivityEventRegistrationServiceUtility
    {
        public static void RegisterForEventsOnCreated<T>(this T activity)
            where T : global::Android.App.Activity, IMvxEventSourceActivity
        {
            IMvxActivityEventRegistrationService activityEventRegistrationService;

            // If no service is registered, TryResolve returns false and the call does nothing.
            if (Cirrious.CrossCore.Mvx.TryResolve(out activityEventRegistrationService))
            {
                activityEventRegistrationService.RegisterForEventsOnCreated(activity);
            }
        }
    }
}
