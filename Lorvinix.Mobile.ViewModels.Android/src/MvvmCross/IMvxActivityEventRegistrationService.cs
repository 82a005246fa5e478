/*
 * Declares a contract for registering events once an activity that is also an MvvmCross event
 * source is created.
 */
using Android.App;
using Cirrious.CrossCore.Droid.Views;

namespace Lorvinix.Mobile.ViewModels.Android.MvvmCross
{
    public interface IMvxActivityEventRegistrationService
    {
        void RegisterForEventsOnCreated<T>(T activity) where T : Activity, IMvxEventSourceActivity;
    }
}
