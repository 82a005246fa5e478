using System;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using BibleScreen.Droid.Views;
using Cirrious.CrossCore;
using Lorvinix.Mobile;
using Resource = BibleScreen.Droid.Resource;
using Xunit;

namespace BibleScreen.Tests.App
{
	/// <summary>
	/// Jobs J11-J12: the daydream as the system starts it, and its settings activity as the
	/// system's screensaver settings start it from the dream's meta-data.
	/// </summary>
	[Collection("Mvx")]
	public sealed class DaydreamAppTests : IDisposable
	{
		readonly IWebProxy m_oldProxy = AppHost.Begin();

		public void Dispose()
		{
			// Stops any dream a test left running, before its activities are finished and the
			// proxy is restored.
			Device.StopDream();
			AppHost.End(m_oldProxy);
		}

		[Fact]
		public async Task DreamShowsTheSplashUntilTheFirstFrameThenPlaysTheFeedMuted()
		{
			bool splashWhenPrepared = false;
			// In one go on the UI thread, so that the player cannot prepare before the handler is added.
			var (video, splash, error) = Device.Invoke(() =>
			{
				var views = StartDream();
				// Records whether the splash is still visible at the moment the player is
				// prepared, which shows that the splash covers the video until it is ready.
				views.Video.Prepared += (sender, args) => splashWhenPrepared = views.Splash.Visibility == ViewStates.Visible;
				return views;
			});

			await AppHost.WaitFor(() => video.IsPlaying && splash.Visibility == ViewStates.Gone);
			Assert.True(splashWhenPrepared);
			// The URL comes from the stream config that the Services program returns.
			Assert.Equal("https://media.assets.example/live/BibleScreen/playlist.m3u8", video.VideoPath);
			// A left volume of 0 means the dream plays muted by default.
			Assert.Equal(0, video.Player.LeftVolume);
			Assert.Equal(ViewStates.Gone, error.Visibility);

			Device.StopDream();
			Assert.False(video.IsPlaying);
		}

		[Fact]
		public async Task DreamShowsTheErrorScreenWhenTheConfigCannotBeHad()
		{
			// Turned off before the dream starts, so its config request cannot succeed.
			Device.SetNetwork(false);
			var (video, splash, error) = StartDream();

			await AppHost.WaitFor(() => error.Visibility == ViewStates.Visible, 15000);
			// The splash stays up and no video is given a path.
			Assert.Equal(ViewStates.Visible, splash.Visibility);
			Assert.Null(video.VideoPath);
		}

		[Fact]
		public async Task SettingsCheckBoxTurnsOnTheNextDreamsSound()
		{
			Device.StartDreamSettings(typeof(BibleScreenDaydream));
			await AppHost.WaitFor(() => Device.CurrentActivity is BibleScreenDaydreamSettingsView);
			var checkBox = Device.Invoke(() => (CheckBox) Device.CurrentActivity.FindViewById(Resource.Id.checkbox));
			// Sound is off by default.
			Assert.False(checkBox.Checked);

			try
			{
				Device.Invoke(() => checkBox.PerformClick());
				// The settings activity is closed before the dream starts, as the system would do.
				Device.PressBack();
				var (video, _, _) = StartDream();
				// A left volume of 1 means the dream now plays with sound.
				await AppHost.WaitFor(() => video.IsPlaying && video.Player.LeftVolume == 1);
			}
			finally
			{
				// Sound is switched off again even when the test fails, so later tests start
				// muted.
				Mvx.Resolve<UserSettings>().SetBoolValue(BibleScreenDaydreamSettingsViewModel.SoundEnabledSettingKey, false);
			}
		}

		static (VideoView Video, View Splash, View Error) StartDream()
		{
			return Device.Invoke(() =>
			{
				var dream = Device.StartDream(typeof(BibleScreenDaydream));
				return ((VideoView) dream.FindViewById(Resource.Id.surface_view), dream.FindViewById(Resource.Id.daydream_splash_screen), dream.FindViewById(Resource.Id.daydream_error));
			});
		}
	}
}
