using Android.App;
using Cirrious.MvvmCross.Droid.Views;

namespace BibleScreen.Droid.Views
{
    /// <summary>
    /// The launcher: shows the splash screen while MvvmCross is set up, then the first view.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, NoHistory = true)]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.splash_screen)
        {
        }
    }
}
