/*
 * Exercises the app's view models inside the "Mvx" collection. Each test starts with
 * TestHost.Reset, whose returned host records HTTP requests and bodies, navigation requests,
 * opened URLs and presentation hints, and can be given a scripted HTTP reply through Http.Respond.
 * The video feed is built and driven on TestHost.Ui, so its timers and continuations run on a UI
 * scheduler. Outcomes that arrive asynchronously are awaited with TestHost.WaitUntil or bounded
 * WaitAsync calls.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BibleScreen.Core.Util;
using BibleScreen.Core.ViewModels;
using BibleScreen.Core.Votd;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Lorvinix.Mobile.ViewModels.Util;
using Xunit;

namespace BibleScreen.Tests.Core
{
	/// <summary>
	/// The app's view models on the MvvmCross stand-in, with the platform's services as test doubles.
	/// </summary>
	[Collection("Mvx")]
	public sealed class CoreViewModelTests
	{
		/// <summary>
		/// The config body the feed parses; its "video.url" is the expected stream path.
		/// </summary>
		const string c_configJson = "{\"video\":{\"url\":\"http://media.assets.example/live.m3u8\"}}";

		[Theory]
		[InlineData("John 3:16", "John 3:16")]
		[InlineData(null, "Wallpapers")]
		public void WallpaperListItemOpensTheWallpaperWithItsIdAndTitle(string reference, string title)
		{
			// Reset clears the recorded requests, so the tap below must add exactly one.
			var host = TestHost.Reset();
			var list = new WallpapersViewModel();
			var item = new WallpaperItem(new VotdVerseDto { Id = "v42", Reference = reference == null ? null : new VotdReferenceDto { Text = reference } });

			// A tap reaches SelectItemCore through SelectItemCommand, which needs Items; they only come
			// from the verse service, so the tap's core is called directly.
			typeof(WallpapersViewModel).GetMethod("SelectItemCore", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { item });
			var request = Assert.Single(host.Requests);
			// Loading the captured request through the MvvmCross loader checks that the verse id
			// and title survive the request's parameters; a null reference falls back to the title
			// "Wallpapers".
			var wallpaper = Assert.IsType<WallpaperViewModel>(Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null));

			Assert.Equal("v42", wallpaper.VerseId);
			Assert.Equal(title, wallpaper.Title);
		}

		[Fact]
		public void WallpaperFilterNeedsWallpaperSupportAndIsSaved()
		{
			TestHost.Reset();
			// Obtaining the instance right after Reset builds it against the reset settings.
			var manager = VotdWallpaperManager.Instance;
			// The saved "on" (see TestHost) was reset at creation, since this device cannot set wallpapers.
			Assert.False(TestHost.Settings.GetBoolValue("OnlyListVersesWithWallpapers", true));
			manager.OnlyListVersesWithWallpapers = true;
			// While the device cannot set wallpapers, turning the filter on is ignored.
			Assert.False(manager.OnlyListVersesWithWallpapers);

			TestHost.Wallpaper.Supported = true;
			try
			{
				manager.OnlyListVersesWithWallpapers = true;
				Assert.True(manager.ShowOptionToOnlyListVersesWithWallpapers);
				Assert.True(TestHost.Settings.GetBoolValue("OnlyListVersesWithWallpapers"));
				// Nothing loads before the list has a thumbnail size.
				Assert.False(manager.IsLoadingWallpaperList);
			}
			finally
			{
				// The finally block turns the filter off and support back off, so the setting
				// saved for later tests is false.
				manager.OnlyListVersesWithWallpapers = false;
				TestHost.Wallpaper.Supported = false;
			}
		}

		[Theory]
		[InlineData(200, c_configJson, "http://media.assets.example/live.m3u8")]
		[InlineData(404, c_configJson, null)]
		[InlineData(0, null, null)]
		[InlineData(200, "<html>", null)]
		public async Task StreamAddressComesFromTheConfigFile(int status, string body, string expected)
		{
			var host = TestHost.Reset();
			// A 404, a status of 0 with no body, and an HTML body all yield a null path.
			host.Http.Respond = x => FakeHttp.Reply(status, body);

			Assert.Equal(expected, await VideoStreamUtility.GetStreamPath(CancellationToken.None));
			// Exactly one request goes to the https config address, even for a config whose stream
			// address is plain http.
			Assert.Equal("https://media.assets.example/BibleScreen-config.json", Assert.Single(host.Http.Requests).RequestUri.AbsoluteUri);
		}

		[Theory]
		[InlineData("de-DE", "de-DE")]
		[InlineData("", "en-US")]
		public void DefaultClientSendsUserAgentAndLanguage(string culture, string language)
		{
			var host = TestHost.Reset();
			var saved = CultureInfo.CurrentUICulture;
			// The culture is saved and restored in finally so later tests on this thread keep
			// theirs.
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			try
			{
				using (var client = HttpUtility.CreateDefaultClient())
				{
					Assert.Equal(TimeSpan.FromSeconds(15), client.Timeout);
					Assert.Equal(host.Config.UserAgent, client.DefaultRequestHeaders.UserAgent.ToString());
					Assert.Equal(language, client.DefaultRequestHeaders.AcceptLanguage.Single().Value);
				}
			}
			finally
			{
				CultureInfo.CurrentUICulture = saved;
			}
		}

		[Fact]
		public async Task FeedRetriesThreeTimesThenShowsTheErrorUntilTheNetworkReturns()
		{
			var host = TestHost.Reset();
			// With no reply scripted, every fetch fails; four requests means the first try plus
			// three retries.
			var feed = LoadFeed();
			// No saved state to reload leaves the address unknown, to be fetched.
			feed.ReloadState(null);
			// Focusing the feed starts the address fetch.
			TestHost.Ui.Run(() => feed.IsFocusedChanged(true));
			await TestHost.WaitUntil(() => feed.PlaybackState == PlaybackState.LoadingError);

			Assert.Equal(4, host.Http.Requests.Count);
			Assert.True(feed.ShowConnectivityError && feed.ShowUI);
			Assert.False(feed.PlaybackRequested || feed.ShowSplashScreen || feed.IsWorking);

			host.Http.Respond = x => FakeHttp.Reply(200, c_configJson);
			// Restored connectivity triggers a new fetch without any user action.
			TestHost.Ui.Run(() => feed.OnNetworkConnectivityChanged(true));
			await TestHost.WaitUntil(() => feed.VideoPath != null);

			Assert.Equal("http://media.assets.example/live.m3u8", feed.VideoPath);
			Assert.Equal(PlaybackState.Stopped, feed.PlaybackState);
			Assert.False(feed.ShowConnectivityError);
			// Stopped with PlaybackRequested set means the feed has the address and waits for the
			// player to start.
			Assert.True(feed.ShowSplashScreen && feed.PlaybackRequested && feed.IsWorking);
		}

		[Fact]
		public async Task ControlsHideTwoSecondsAfterPlaybackStartsAndATouchShowsThem()
		{
			var host = TestHost.Reset();
			host.Http.Respond = x => FakeHttp.Reply(200, c_configJson);
			var feed = LoadFeed();
			// Play fetches the address, and OnPlaybackStarted then plays the player's callback.
			TestHost.Ui.Run(feed.Play);
			await TestHost.WaitUntil(() => feed.VideoPath != null);
			TestHost.Ui.Run(feed.OnPlaybackStarted);
			var started = DateTime.UtcNow;

			Assert.True(feed.ShowUI && feed.ShowPlayingState && !feed.ShowSplashScreen && !feed.IsWorking);
			await TestHost.WaitUntil(() => !feed.ShowUI);
			// The 1.8 second check allows for timer granularity around the two-second hide delay.
			Assert.True(DateTime.UtcNow - started >= TimeSpan.FromSeconds(1.8));
			TestHost.Ui.Run(feed.OnUITouched);
			Assert.True(feed.ShowUI);
		}

		[Fact]
		public void MuteAndDaydreamSoundChoicesAreKept()
		{
			TestHost.Reset();
			var feed = LoadFeed();
			Assert.False(feed.IsMuted);
			// Muting the feed leaves daydream sound off. A new feed is still muted after daydream
			// sound is switched on, so the two choices are saved separately.
			feed.ToggleMuteCommand.Execute(null);
			Assert.False(MvxViewModelUtility.LoadViewModel<BibleScreenDaydreamSettingsViewModel>().SoundEnabled);
			MvxViewModelUtility.LoadViewModel<BibleScreenDaydreamSettingsViewModel>().SoundEnabled = true;

			Assert.True(LoadFeed().IsMuted);
			Assert.True(MvxViewModelUtility.LoadViewModel<BibleScreenDaydreamSettingsViewModel>().SoundEnabled);
		}

		[Theory]
		[InlineData(200, true)]
		[InlineData(500, false)]
		[InlineData(0, false)]
		public async Task EmailSignUpPostsTheAddressAndReportsTheOutcome(int status, bool submitted)
		{
			var host = TestHost.Reset();
			// Statuses 500 and 0 must both report failure through the event.
			host.Http.Respond = x => FakeHttp.Reply(status, "");
			var model = new EmailUpdatesViewModel { Email = "reader@example.com" };
			var result = new TaskCompletionSource<bool>();
			model.EmailSubmittedEvent += (sender, ok) => result.TrySetResult(ok);

			model.SubmitEmailCommand.Execute(null);

			// The bounded wait makes a missing event fail the test instead of hanging it.
			Assert.Equal(submitted, await result.Task.WaitAsync(TimeSpan.FromSeconds(5)));
			Assert.False(model.IsSubmittingEmail);
			Assert.Equal("https://lyris.lrsmail.com/subscribe/subscribe.html", Assert.Single(host.Http.Requests).RequestUri.AbsoluteUri);
			// The address is form-encoded in the posted body, with "@" written as "%40".
			Assert.Contains("email=reader%40example.com", host.Http.Bodies[0]);
		}

		[Fact]
		public async Task EmailSubmissionBlocksResubmitAndACancelledOneStaysSilent()
		{
			var host = TestHost.Reset();
			var answer = new TaskCompletionSource<HttpResponseMessage>();
			// The reply stays pending until SetResult, so the cancel lands while the request is in
			// flight.
			host.Http.Respond = x => answer.Task;
			var model = new EmailUpdatesViewModel { Email = "reader@example.com" };
			bool reported = false;
			model.EmailSubmittedEvent += (sender, ok) => reported = true;

			model.SubmitEmailCommand.Execute(null);
			Assert.True(model.IsSubmittingEmail);
			Assert.False(model.SubmitEmailCommand.CanExecute(null));
			model.CancelEmailSubmissionCommand.Execute(null);
			Assert.True(model.SubmitEmailCommand.CanExecute(null));
			// A reply that completes after the cancel must not raise the event; the 200 ms delay
			// gives any continuation time to run.
			answer.SetResult(new HttpResponseMessage(HttpStatusCode.OK));
			await Task.Delay(200);

			Assert.False(reported);
			Assert.Single(host.Http.Requests);
		}

		[Theory]
		[InlineData(null)]
		[InlineData("market://details?id=biblescreen")]
		public void AboutLinksOpenTheirPagesAndRateUsNeedsAMarket(string market)
		{
			var host = TestHost.Reset();
			var config = host.Config;
			config.Market = market;
			var about = new AboutViewModel();

			// Rate Us is enabled only when a market link is configured.
			Assert.Equal(market != null, about.RateUsCommand.CanExecute(null));
			foreach (var command in new[] { about.LearnMoreCommand, about.LearnMoreRokuCommand, about.LearnMoreDigitalPhotoFramesCommand, about.FollowOnFacebookCommand, about.FollowOnTwitterCommand, about.ShowEulaCommand, about.RateUsCommand })
				command.Execute(null);
			about.CloseCommand.Execute(null);

			// URLs are opened in command order; the null market entry is dropped because Rate Us
			// opens nothing without a market.
			Assert.Equal(new[] { config.LearnMoreUrl, config.LearnMoreRokuUrl, config.LearnMoreDigitalPhotoFramesUrl, config.FacebookUrl, config.TwitterUrl, config.TermsAndConditionsUrl, market }.Where(x => x != null), host.Urls);
			// Close sends a single close hint that names this view model.
			Assert.Same(about, Assert.IsType<MvxClosePresentationHint>(Assert.Single(host.Hints)).ViewModelToClose);
		}

		/// <summary>
		/// Built and driven on a UI thread, whose scheduler runs the feed's hide timer.
		/// </summary>
		static VideoFeedViewModel LoadFeed() => TestHost.Ui.Run(() => MvxViewModelUtility.LoadViewModel<VideoFeedViewModel>());
	}
}
