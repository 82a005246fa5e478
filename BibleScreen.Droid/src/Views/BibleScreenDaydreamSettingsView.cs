using Android.App;
using Android.OS;
using Cirrious.MvvmCross.Droid.Views;

namespace BibleScreen.Droid.Views
{
    /// <summary>
    /// The daydream's settings, started by the system from the dream's meta-data (xml/bible_screen_daydream)
    /// without a view model request; its view model is BibleScreenDaydreamSettingsViewModel.
    /// </summary>
    [Activity(Label = "@string/app_name", Exported = true)]
    public class BibleScreenDaydreamSettingsView : MvxActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_bible_screen_daydream_settings);
        }
    }
}
