/*
 * Activity for the About screen. It renders two HTML resource strings as text with tappable links
 * whose underlines are removed, and it opens an email-updates dialog bound to the view model's
 * EmailUpdatesViewModel. The fragment tag lets a dialog brought back by the FragmentManager be
 * found and bound again. The Home button closes the screen through the view model's CloseCommand.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Text.Method;
using Android.Views;
using BibleScreen.Core.ViewModels;
using BibleScreen.Droid.Util;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.CrossCore;
using Console = System.Console;
using CoreResources = BibleScreen.Core.Properties.Resources;

namespace BibleScreen.Droid.Views
{
    [Activity(Theme = "@style/AppTheme")]
    public class AboutView : MvxActivity
    {
        const string c_emailUpdatesDialogTag = "EmailUpdatesDialog";

        protected AboutViewModel AboutViewModel { get { return (AboutViewModel)ViewModel; } }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Title = CoreResources.AboutViewTitle;

            SetContentView(Resource.Layout.activity_about);

            ActionBar.DisplayOptions |= ActionBarDisplayOptions.HomeAsUp;

            var aboutComputerScreensTextView = (TextView)FindViewById(Resource.Id.computer_screens_description);
            aboutComputerScreensTextView.TextFormatted = StripUnderlines(Html.FromHtml(CoreResources.AboutComputerScreensText));
            // LinkMovementMethod makes the link spans react to taps; without it the links show but
            // do nothing.
            aboutComputerScreensTextView.MovementMethod = LinkMovementMethod.Instance;
            
            var aboutDigitalFrameTextView = (TextView)FindViewById(Resource.Id.digital_photo_frames_description);
            aboutDigitalFrameTextView.TextFormatted = StripUnderlines(Html.FromHtml(CoreResources.AboutDigitalPhotoFramesText));
            aboutDigitalFrameTextView.MovementMethod = LinkMovementMethod.Instance;
            // After the activity is re-created, the FragmentManager restores an open dialog under
            // this tag, but its ViewModel property is not carried over, so it is set again here.
            var dialog = (EmailUpdatesDialogFragment)FragmentManager.FindFragmentByTag(c_emailUpdatesDialogTag);
            if (dialog != null)
            {
                dialog.ViewModel = AboutViewModel.EmailUpdatesViewModel;
            }

            FindViewById(Resource.Id.email_button).Click += (sender, args) =>
            {
                var emailUpdatesDialogFragment = new EmailUpdatesDialogFragment { ViewModel = AboutViewModel.EmailUpdatesViewModel };
                emailUpdatesDialogFragment.Show(FragmentManager, c_emailUpdatesDialogTag);
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Home is the up arrow turned on by HomeAsUp in OnCreate; it closes through the
                // view model instead of the default handling.
                case Android.Resource.Id.Home:
                    AboutViewModel.CloseCommand.Execute(null);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Copies the text into a SpannableString and swaps each URLSpan for a URLSpanNoUnderline
        /// with the same URL over the same start and end. GetSpans returns an array first, so
        /// removing and adding spans in the loop does not disturb the iteration.
        /// </summary>
        private ISpanned StripUnderlines(ISpanned text)
        {
            ISpannable spannable = new SpannableString(text);
            foreach (var span in spannable.GetSpans(0, spannable.Length(), Java.Lang.Class.FromType(typeof(URLSpan))))
            {
                URLSpan urlSpan = (URLSpan) span;
                int start = spannable.GetSpanStart(urlSpan);
                int end = spannable.GetSpanEnd(urlSpan);
                spannable.RemoveSpan(urlSpan);
                urlSpan = new URLSpanNoUnderline(urlSpan.URL);
                spannable.SetSpan(urlSpan, start, end, 0);
            }
            return spannable;
        }
    }
}
