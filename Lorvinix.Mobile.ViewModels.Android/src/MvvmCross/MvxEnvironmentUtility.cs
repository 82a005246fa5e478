/*
 * Makes sure the MvvmCross Android setup singleton exists for the application context and is
 * initialized.
 */
namespace Lorvinix.Mobile.ViewModels.Android.MvvmCross
{
    using Cirrious.MvvmCross.Droid.Platform;

    using global::Android.App;
    using global::Android.Util;

    public static class MvxEnvironmentUtility
    {
        public static void EnsureInitialized(object caller)
        {
            // The caller's type name becomes the log tag, so a null caller throws here before
            // setup runs.
            Log.Debug(caller.GetType()
                            .Name, "Calling EnsureInitialized");

            MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application.Context)
                                    .EnsureInitialized();
        }
    }
}
