/*
 * Drives the About screen of the running app, reached through the video feed's menu, and its
 * e-mail sign-up dialog, with every outside request sent through the local Services proxy. Each
 * test gets a fresh device from AppHost.Begin, works on views through Device.Invoke, and checks
 * what the app sends out: view intents, toasts, dialogs and members added to the sign-up list.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using BibleScreen.Core;
using BibleScreen.Droid.Views;
using Cirrious.CrossCore;
using CoreResources = BibleScreen.Core.Properties.Resources;
using Resource = BibleScreen.Droid.Resource;
using Xunit;

namespace BibleScreen.Tests.App
{
	/// <summary>
	/// Jobs J7 and J8: the About screen and its e-mail sign-up dialog, opened from the video feed's
	/// menu, with the sign-up service played by the Services program.
	/// </summary>
	[Collection("Mvx")]
	public sealed class AboutAppTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so this initializer gives every test its own
		/// fresh device and proxy, and Dispose hands back the proxy that was set before.
		/// </summary>
		readonly IWebProxy m_oldProxy = AppHost.Begin();

		public void Dispose() => AppHost.End(m_oldProxy);

		[Fact]
		public async Task AboutLinksOpenTheConfiguredPagesAndUpCloses()
		{
			// Launches the app up to the video feed, picks the About menu item and waits until the
			// About activity is current.
			var about = await AppHost.OpenFromFeed<AboutView>(Resource.Id.action_about);
			var configuration = Mvx.Resolve<ProductConfiguration>();
			// Each button is paired with the URL its click must open, all from the product
			// configuration except Rate us, whose Play Store URL is fixed here.
			var pages = new[]
			{
				(Resource.Id.learn_more_computer_screens, configuration.LearnMoreUrl),
				(Resource.Id.learn_more_roku_tv_screens, configuration.LearnMoreRokuUrl),
				(Resource.Id.learn_more_digital_photo_frames, configuration.LearnMoreDigitalPhotoFramesUrl),
				(Resource.Id.facebook_button, configuration.FacebookUrl),
				(Resource.Id.twitter_button, configuration.TwitterUrl),
				(Resource.Id.rate_us_button, "https://play.google.com/store/apps/details?id=com.lorvinix.biblescreen"),
				(Resource.Id.terms_button, configuration.TermsAndConditionsUrl),
			};
			// Opened fails unless the click sends exactly one view intent, so a button that opens
			// nothing or opens twice also fails.
			foreach (var (id, url) in pages)
				Assert.Equal(url, Opened(() => about.FindViewById(id).PerformClick()));

			var text = (TextView) about.FindViewById(Resource.Id.computer_screens_description);
			// The description must hold exactly one clickable span, and it must be a URLSpan or
			// the cast throws; the spans are read through Device.Invoke.
			var link = (URLSpan) Assert.Single(Device.Invoke(() => ((ISpanned) text.TextFormatted).GetSpans(0, text.Text.Length, Java.Lang.Class.FromType(typeof(ClickableSpan)))));
			var paint = new TextPaint();
			// A fresh TextPaint shows how the span draws itself, and the link must come out
			// without an underline.
			link.UpdateDrawState(paint);
			Assert.False(paint.UnderlineText);
			// A link click at offset 0 must open the span's own URL.
			Assert.Equal(link.URL, Opened(() => text.PerformLinkClick(0)));

			// The Up (Home) item must bring the video feed back.
			Device.Invoke(() => about.SelectOptionsItem(global::Android.Resource.Id.Home));
			await AppHost.WaitFor(() => Device.CurrentActivity is VideoFeedView);
		}

		[Theory]
		[InlineData("com.amazon.venezia", "https://www.amazon.com/gp/mas/dl/android?p=com.lorvinix.biblescreen")]
		[InlineData(null, null)]
		public async Task RateUsOpensTheMarketTheAppCameFromAndHidesWithoutOne(string installedFrom, string url)
		{
			// Set before the screen opens, because the Rate us button is expected to choose its
			// market when the screen is created; the Amazon installer maps to the Amazon store
			// link, and no installer hides the button.
			Device.InstallerPackageName = installedFrom;
			var about = await AppHost.OpenFromFeed<AboutView>(Resource.Id.action_about);
			var rateUs = about.FindViewById(Resource.Id.rate_us_button);

			// Gone is expected exactly when no URL is expected, and only a visible button is
			// clicked.
			Assert.Equal(url == null ? ViewStates.Gone : ViewStates.Visible, Device.Invoke(() => rateUs.Visibility));
			if (url != null)
				Assert.Equal(url, Opened(rateUs.PerformClick));
		}

		[Fact]
		public async Task EmailSignUpChecksTheAddressAndReportsFailureAndSuccess()
		{
			var about = await AppHost.OpenFromFeed<AboutView>(Resource.Id.action_about);
			Device.Invoke(() => about.FindViewById(Resource.Id.email_button).PerformClick());
			// Waits for the sign-up dialog, which counts as the only open dialog.
			await AppHost.WaitFor(() => Device.Dialogs.Count == 1);
			var dialog = Device.Invoke(() => Device.Dialogs.Single());
			// A new address each run keeps it apart from addresses that earlier runs left on the
			// list.
			string address = Guid.NewGuid().ToString("N") + "@example.org";

			// An invalid address only gives the validation toast.
			Submit(dialog, "not-an-address");
			await AppHost.WaitFor(() => Device.Toasts.LastOrDefault() == CoreResources.AboutEmailPleaseEnterAValidEmailToast);

			// With the network off the sign-up fails, and the dialog stays open so the user can
			// try again.
			Device.SetNetwork(false);
			Submit(dialog, address);
			await AppHost.WaitFor(() => Device.Toasts.LastOrDefault() == CoreResources.AboutEmailFailedToRegisterToast);
			Assert.True(Device.Invoke(() => dialog.IsShowing));

			Device.SetNetwork(true);
			Submit(dialog, address);
			// With the network back the same address registers, and the dialog closes.
			await AppHost.WaitFor(() => Device.Toasts.LastOrDefault() == CoreResources.AboutEmailSuccessfullyRegisteredToast && Device.Dialogs.Count == 0);
			// Exactly one toast for each of the three submissions.
			Assert.Equal(3, Device.Invoke(() => Device.Toasts.Count));
			// The list must hold the new address exactly once and never the invalid one.
			Assert.Equal(new[] { address }, global::Services.EmailSignUp.Members("lorvinix_biblescreen").Where(x => x == address || x == "not-an-address"));
		}

		/// <summary>
		/// The URL of the one view intent that the action sends out.
		/// </summary>
		static string Opened(Func<bool> action)
		{
			// The intents are cleared and the action runs in one Device.Invoke; when the action
			// reports no click, the intent is null and the action check below fails.
			var intent = Device.Invoke(() =>
			{
				Device.IntentsSent.Clear();
				return action() ? Device.IntentsSent.Single() : null;
			});
			Assert.Equal(Intent.ActionView, intent?.Action);
			return intent.Data.ToString();
		}

		/// <summary>
		/// Types the address, then clicks the dialog's positive button (android.R.id.button1).
		/// </summary>
		static void Submit(Dialog dialog, string email)
		{
			Device.Invoke(() =>
			{
				((EditText) dialog.FindViewById(Resource.Id.email_field)).Text = email;
				dialog.FindViewById(global::Android.Resource.Id.Button1).PerformClick();
			});
		}
	}
}
