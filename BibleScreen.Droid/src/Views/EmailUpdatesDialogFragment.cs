using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using Lorvinix.Mobile.ViewModels.Android;
using CoreResources = BibleScreen.Core.Properties.Resources;

namespace BibleScreen.Droid.Views
{
    /// <summary>
    /// The e-mail sign-up dialog of the About screen. Its view model is set by whoever shows it; the
    /// dialog stays open while the address is submitted and closes once it is registered.
    /// </summary>
    public class EmailUpdatesDialogFragment : DialogFragmentBase
    {
        protected EmailUpdatesViewModel EmailUpdatesViewModel { get { return (EmailUpdatesViewModel)ViewModel; } }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new AlertDialog.Builder(Activity)
                .SetTitle(CoreResources.AboutEmailUpdatesTitle)
                .SetView(BindingContext.BindingInflate(Resource.Layout.email_dialog, null))
                .SetPositiveButton(CoreResources.AboutEmailSubmitButtonText, (sender, args) => { })
                .SetNegativeButton(CoreResources.AboutEmailCancelButtonText, (sender, args) => EmailUpdatesViewModel.CancelEmailSubmissionCommand.Execute(null))
                .Create();
        }

        public override void OnStart()
        {
            base.OnStart();
            // The submit button gets its own click handler in place of the dialog's, which would
            // close the dialog before the address is checked and sent.
            var submitButton = ((AlertDialog)Dialog).GetButton((int)DialogButtonType.Positive);
            submitButton.Click -= SubmitButton_Click;
            submitButton.Click += SubmitButton_Click;
            EmailUpdatesViewModel.EmailSubmittedEvent += EmailUpdatesViewModel_EmailSubmitted;
        }

        public override void OnStop()
        {
            EmailUpdatesViewModel.EmailSubmittedEvent -= EmailUpdatesViewModel_EmailSubmitted;
            base.OnStop();
        }

        private void SubmitButton_Click(object sender, EventArgs args)
        {
            if (!EmailUpdatesViewModel.IsValidEmail)
            {
                Toast.MakeText(Activity, CoreResources.AboutEmailPleaseEnterAValidEmailToast, ToastLength.Short).Show();
                return;
            }
            EmailUpdatesViewModel.SubmitEmailCommand.Execute(null);
        }

        /// <summary>
        /// After a failure the dialog stays open, so the user can try again or cancel.
        /// </summary>
        private void EmailUpdatesViewModel_EmailSubmitted(object sender, bool submitted)
        {
            Toast.MakeText(Activity, submitted ? CoreResources.AboutEmailSuccessfullyRegisteredToast : CoreResources.AboutEmailFailedToRegisterToast, ToastLength.Long).Show();
            if (submitted)
            {
                Dismiss();
            }
        }
    }
}
