/*
 * Launches the app as Android would and checks the video feed end to end: playback of the
 * configured stream, controls that hide and reappear, connectivity and player errors with their
 * recovery, play/pause, mute kept across restarts, and sharing. Each test starts from a fresh
 * device through AppHost.Begin and polls the UI with WaitFor.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using BibleScreen.Droid;
using BibleScreen.Droid.Views;
using BibleScreen.Tests.Platform;
using Resource = BibleScreen.Droid.Resource;
using Xunit;

namespace BibleScreen.Tests.App
{
	/// <summary>
	/// Jobs J1-J6: the app as it joins itself (launcher, Setup, App, view model, view) on the
	/// Android stand-in, with the outside servers played by the Services program.
	/// </summary>
	[Collection("Mvx")]
	public sealed class VideoFeedAppTests : IDisposable
	{
		/// <summary>
		/// A fresh device and proxy for each test instance, restored in Dispose.
		/// </summary>
		readonly IWebProxy m_oldProxy = AppHost.Begin();

		public void Dispose() => AppHost.End(m_oldProxy);

		[Fact]
		public async Task LauncherSetsUpTheAppAndShowsTheVideoFeed()
		{
			var feed = await AppHost.Launch();

			Assert.IsType<VideoFeedViewModel>(feed.ViewModel);
			// The feed must be the only activity left, so the launcher must have finished itself.
			Assert.Equal(new Activity[] { feed }, Device.Invoke(() => Device.Activities.ToArray()));
		}

		[Fact]
		public async Task FeedPlaysTheConfiguredStreamAndControlsHideUntilTouched()
		{
			var feed = await AppHost.Launch();
			var video = (VideoView) feed.FindViewById(Resource.Id.surface_view);
			var controls = feed.FindViewById(Resource.Id.bottom_controls);

			// While playing, the bottom controls are hidden.
			await WaitFor(() => video.IsPlaying && controls.Visibility == ViewStates.Gone);
			Assert.Equal("https://media.assets.example/live/BibleScreen/playlist.m3u8", video.VideoPath);
			// The action bar is hidden as well.
			Assert.False(Device.Invoke(() => feed.ActionBar.IsShowing));

			// A touch anywhere on the content root brings back both the controls and the action
			// bar.
			Device.Invoke(() => feed.FindViewById(global::Android.Resource.Id.Content).PerformTouch());
			await WaitFor(() => controls.Visibility == ViewStates.Visible && feed.ActionBar.IsShowing);
		}

		[Fact]
		public async Task ConnectivityErrorAfterRetriesAndTheNetworkComingBackRestarts()
		{
			// The network is off before launch, so the first config request already fails.
			Device.SetNetwork(false);
			var feed = await AppHost.Launch();
			var video = (VideoView) feed.FindViewById(Resource.Id.surface_view);
			var error = ErrorText(feed);

			// Gets 15 seconds, longer than the default, because the error is expected only after
			// the app has retried.
			await WaitFor(() => error.Visibility == ViewStates.Visible, 15000);
			Assert.Equal(BibleScreen.Core.Properties.Resources.MainUnableToConnect, error.Text);
			Assert.False(video.IsPlaying);

			Device.SetNetwork(true);
			// The network coming back must restart playback with no user action and clear the
			// error.
			await WaitFor(() => video.IsPlaying && error.Visibility == ViewStates.Gone, 15000);
		}

		[Fact]
		public async Task CompletionRestartsTheFeedAndAfterAPlayerErrorTheNetworkComingBackDoes()
		{
			var feed = await AppHost.Launch();
			var video = (VideoView) feed.FindViewById(Resource.Id.surface_view);
			var error = ErrorText(feed);
			await WaitFor(() => video.IsPlaying);

			video.SimulateCompletion();
			// After completion, both the player and the view model's state must return to playing.
			await WaitFor(() => video.IsPlaying && ((VideoFeedViewModel) feed.ViewModel).PlaybackState == PlaybackState.Playing);

			video.SimulateError(1, -1004);
			// After a player error, playback stops and the error text shows.
			await WaitFor(() => error.Visibility == ViewStates.Visible && !video.IsPlaying);
			Assert.Equal(PlaybackState.Stopped, Device.Invoke(() => ((VideoFeedViewModel) feed.ViewModel).PlaybackState));

			// The network drops and returns with two empty UI passes in between, so that the app
			// sees it go down before the up change is expected to restart the feed.
			Device.SetNetwork(false);
			Device.Invoke(() => { });
			Device.Invoke(() => { });
			Device.SetNetwork(true);
			await WaitFor(() => video.IsPlaying && error.Visibility == ViewStates.Gone);
		}

		[Fact]
		public async Task PlayPauseButtonPausesAndPlays()
		{
			var feed = await AppHost.Launch();
			var video = (VideoView) feed.FindViewById(Resource.Id.surface_view);
			var button = (ImageButton) feed.FindViewById(Resource.Id.play_pause_button);
			await WaitFor(() => video.IsPlaying);

			Device.Invoke(() => button.PerformClick());
			// A drawable's string starts with its resource name followed by a space, so the
			// button's icon can be checked by name.
			await WaitFor(() => !video.IsPlaying && button.Drawable.ToString().StartsWith("@drawable/ic_action_play "));

			Device.Invoke(() => button.PerformClick());
			await WaitFor(() => video.IsPlaying && button.Drawable.ToString().StartsWith("@drawable/ic_action_pause "));
		}

		[Fact]
		public async Task MuteSilencesThePlayerAndIsKeptAcrossRestarts()
		{
			var feed = await AppHost.Launch();
			var video = (VideoView) feed.FindViewById(Resource.Id.surface_view);
			await WaitFor(() => video.IsPlaying);
			// The starting state is read rather than assumed, since mute is kept across restarts
			// and an earlier test may have left it on.
			bool wasMuted = video.Player.LeftVolume == 0;

			Device.Invoke(() => feed.FindViewById(Resource.Id.mute_button).PerformClick());
			await WaitFor(() => (video.Player.LeftVolume == 0) != wasMuted);

			// The feed is finished and the app launched again, and the toggled mute state must
			// still hold.
			Device.Invoke(() => feed.Finish());
			var again = await AppHost.Launch();
			var againVideo = (VideoView) again.FindViewById(Resource.Id.surface_view);
			await WaitFor(() => againVideo.IsPlaying && (againVideo.Player.LeftVolume == 0) != wasMuted);
			// The icon follows the state now in force: volume_on once sound is back, volume_muted
			// once muted.
			Assert.StartsWith(wasMuted ? "@drawable/ic_action_volume_on " : "@drawable/ic_action_volume_muted ",
				Device.Invoke(() => ((ImageButton) again.FindViewById(Resource.Id.mute_button)).Drawable.ToString()));
		}

		[Fact]
		public async Task ShareMenuSendsTheShareText()
		{
			var feed = await AppHost.Launch();

			Device.Invoke(() => feed.SelectOptionsItem(Resource.Id.action_share));

			// The share item must send an ACTION_SEND intent carrying the share text, with the
			// share title as its subject.
			var intent = Device.Invoke(() => Device.IntentsSent.Last());
			Assert.Equal(Intent.ActionSend, intent.Action);
			Assert.Equal(BibleScreen.Core.Properties.Resources.ShareText, intent.GetStringExtra(Intent.ExtraText));
			Assert.Equal(BibleScreen.Core.Properties.Resources.ShareTitle, intent.GetStringExtra(Intent.ExtraSubject));
		}

		static TextView ErrorText(Activity feed)
		{
			// Finds the error TextView among all views under the content root by the
			// ShowConnectivityError in its attributes, and Single throws unless exactly one
			// matches.
			return Device.Invoke(() => AppHost.Views(feed.FindViewById(global::Android.Resource.Id.Content)).OfType<TextView>()
				.Single(x => x.Attributes.Values.Any(v => v.Contains("ShowConnectivityError"))));
		}

		/// <summary>
		/// Gives the tests in this class a shorter name for AppHost.WaitFor, which polls through
		/// Device.Invoke, with the same 10-second default.
		/// </summary>
		static Task WaitFor(Func<bool> condition, int timeoutMilliseconds = 10000) => AppHost.WaitFor(condition, timeoutMilliseconds);
	}
}
