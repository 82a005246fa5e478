/*
 * Drives an email sign-up form. It validates the typed address, posts it as form data to a
 * mailing-list subscribe endpoint, and reports the outcome through EmailSubmittedEvent. The
 * cancellation token source field is the submission state: non-null while a request runs, which
 * makes IsSubmittingEmail true and disables the submit command. Cancelling clears that field, so
 * the cancelled request finishes without raising the event.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BibleScreen.Core.Util;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public class EmailUpdatesViewModel : ViewModelBase
    {
        private string m_email;
        private bool m_isValidEmail;
        /// <summary>
        /// Identifies the submission in progress; SubmitEmail compares against it after the await
        /// to tell whether its result is still wanted.
        /// </summary>
        private CancellationTokenSource m_submitEmailCancellationTokenSource;

        private static readonly Regex s_emailAddressRegex = new Regex("[a-zA-Z0-9+._%-+]{1,256}@[a-zA-Z0-9][a-zA-Z0-9-]{0,64}(\\.[a-zA-Z0-9][a-zA-Z0-9-]{0,25})+");

        /// <summary>
        /// Starting with an empty delegate lets the event be raised without a null check.
        /// </summary>
        public event EventHandler<bool> EmailSubmittedEvent = delegate { };

        public string Email
        {
            get { return m_email; }
            set
            {
                // SetPropertyField returns true only when the value really changed, so validity is
                // recomputed just then; a null address is never valid.
                if (SetPropertyField(() => Email, value, ref m_email))
                    IsValidEmail = m_email != null && s_emailAddressRegex.IsMatch(m_email);
            }
        }

        public bool IsValidEmail
        {
            get { return m_isValidEmail; }
            private set { SetPropertyField(() => IsValidEmail, value, ref m_isValidEmail); }
        }

        public bool IsSubmittingEmail
        {
            get { return m_submitEmailCancellationTokenSource != null; }
        }

        public ICommand CancelEmailSubmissionCommand
        {
            get { return new MvxCommand(CancelEmailSubmission); }
        }

        public void CancelEmailSubmission()
        {
            // Does nothing when no submission is running or it has already been cancelled.
            if (m_submitEmailCancellationTokenSource != null && !m_submitEmailCancellationTokenSource.IsCancellationRequested)
            {
                m_submitEmailCancellationTokenSource.Cancel();
                // Clearing the field at once re-enables submission before the cancelled request
                // has finished.
                m_submitEmailCancellationTokenSource = null;
                RaisePropertyChanged(() => IsSubmittingEmail);
            }
        }

        public ICommand SubmitEmailCommand
        {
            get { return new MvxCommand(SubmitEmail, CanSubmitEmail); }
        }

        private bool CanSubmitEmail()
        {
            return !IsSubmittingEmail && IsValidEmail;
        }

        private async void SubmitEmail()
        {
            // Repeats the command's can-execute check, so a direct call also refuses to start
            // while a request is running or the address is invalid.
            if (!CanSubmitEmail())
                return;

            var cancellationTokenSource = new CancellationTokenSource();
            m_submitEmailCancellationTokenSource = cancellationTokenSource;
            RaisePropertyChanged(() => IsSubmittingEmail);

            // SubmitEmailAsync catches its own exceptions, so the await yields only true or false.
            var submitted = await SubmitEmailAsync(m_submitEmailCancellationTokenSource.Token);

            // If the submission was cancelled, or a newer one has started, the field no longer
            // holds this source and the result is dropped. Example: submit A, cancel, submit B;
            // when A returns the field holds B's source, so A raises no event.
            if (m_submitEmailCancellationTokenSource == cancellationTokenSource)
            {
                m_submitEmailCancellationTokenSource = null;
                RaisePropertyChanged(() => IsSubmittingEmail);
                EmailSubmittedEvent(this, submitted);
            }
        }

        private async Task<bool> SubmitEmailAsync(CancellationToken cancellationToken)
        {
            Mvx.TaggedTrace(nameof(EmailUpdatesViewModel), nameof(SubmitEmailAsync));
            using (var client = HttpUtility.CreateDefaultClient())
            {
                // The address is sent exactly as typed; validation only happened when Email was
                // set.
                var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "list", "lorvinix_biblescreen" },
                    { "email", m_email },
                    { "confirm", "one_hello" },
                    { "showconfirm", "T" },
                });

                try
                {
                    Mvx.TaggedTrace(nameof(EmailUpdatesViewModel), nameof(SubmitEmailAsync) + " - making request");

                    using (var response = await client.PostAsync("https://lyris.lrsmail.com/subscribe/subscribe.html", content, cancellationToken))
                    {
                        Mvx.TaggedTrace(nameof(EmailUpdatesViewModel), nameof(SubmitEmailAsync) + " - got status code " + response.StatusCode);
                        // Any success status counts as subscribed; the response body is not read.
                        return response.IsSuccessStatusCode;
                    }
                }
                catch (Exception exception)
                {
                    // A cancelled request also ends here and returns false, which SubmitEmail then
                    // ignores because the field was cleared.
                    Mvx.TaggedError(nameof(EmailUpdatesViewModel), nameof(SubmitEmailAsync) + " - caught exception: " + exception);
                    return false;
                }
            }
        }
    }
}
