/*
 * Android dream service that plays a video stream full screen while the device daydreams, with a
 * splash view until the first frame renders and an error view on failure. The stream path is
 * fetched asynchronously with retries. Three flags tie the fetch to the dream lifecycle: playback
 * starts in whichever of LoadVideoPath or OnDreamingStarted runs second, once the path is loaded
 * and dreaming has begun. OnDreamingStopped stops playback only if it was started. Detaching from
 * the window cancels a fetch still in progress.
 */
using System;
using System.Threading;
using Android.App;
using Android.Media;
using Android.Service.Dreams;
using Android.Util;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.Util;
using BibleScreen.Core.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Platform;
using Lorvinix.Mobile;

namespace BibleScreen.Droid.Views
{
    [Service(Exported = true)]
    [IntentFilter(new[] {"android.service.dreams.DreamService"},
        Categories = new[] {"android.intent.category.DEFAULT"},
        Label = "@string/app_name")]
    [MetaData("android.service.dream", Resource = "@xml/bible_screen_daydream")]
    public class BibleScreenDaydream : DreamService
    {
        const string c_tag = "BibleScreenDaydream";
        const int c_maxRetries = 3;

        // Source for the current fetch attempt; each retry replaces it, so cancelling it in
        // OnDetachedFromWindow reaches the attempt in flight.
        CancellationTokenSource m_videoPathCancellationTokenSource;

        VideoView m_videoView;
        bool m_dreaming;
        bool m_videoLoaded;
        bool m_playing;

        public override void OnAttachedToWindow()
        {
            Log.Info(c_tag, "Android.Util.Log: OnAttachedToWindow()");

            // because of the Xamarin symbiotic dream service initialization scenario created by starting
            // the dream service from the main Android activity, we manually run the setup singleton
            // Must run before any Mvx.Resolve call, because this service can start without the
            // activity having set up MvvmCross.
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(Android.App.Application.Context).EnsureInitialized();

            Mvx.TaggedError(c_tag, "onAttachedToWindow");
            base.OnAttachedToWindow();
            ScreenBright = false;
            Fullscreen = true;
            SetContentView(Resource.Layout.activity_bible_screen_daydream);

            m_videoView = (VideoView)FindViewById(Resource.Id.surface_view);
            var splashScreen = FindViewById(Resource.Id.daydream_splash_screen);

            m_videoView.Prepared += (preparedSender, preparedArgs) =>
            {
                Mvx.TaggedTrace(c_tag, "VideoView.Prepared");

                var mediaPlayerSender = (MediaPlayer)preparedSender;

                // Sound stays off unless the user setting is true; the volume is applied to each
                // player once it is prepared.
                var volume = Mvx.Resolve<UserSettings>().GetBoolValue(BibleScreenDaydreamSettingsViewModel.SoundEnabledSettingKey, false) ? 1.0f : 0.0f;
                mediaPlayerSender.SetVolume(volume, volume);

                mediaPlayerSender.Info += (infoSender, infoArgs) =>
                {
                    Mvx.TaggedTrace(c_tag, "VideoView.Info value={0}", infoArgs.What);
                    // The splash view is hidden only when the first video frame is drawn, so the
                    // screen is not blank while the stream buffers.
                    if (infoArgs.What == MediaInfo.VideoRenderingStart)
                    {
                        splashScreen.Visibility = ViewStates.Gone;
                    }
                };
            };

            m_videoView.Error += (sender, args) =>
            {
                Mvx.TaggedError(c_tag, "Couldn't start daydream");
                ShowErrorScreen();
            };

            // Starts the fetch at attempt 0; if the path arrives before dreaming starts, playback
            // waits for OnDreamingStarted.
            LoadVideoPath(0);
        }

        private void ShowErrorScreen()
        {
            // Show error state
            FindViewById(Resource.Id.daydream_splash_screen).Visibility = ViewStates.Visible;
            FindViewById(Resource.Id.daydream_error).Visibility = ViewStates.Visible;
        }

        public override void OnDreamingStarted()
        {
            base.OnDreamingStarted();
            Mvx.TaggedTrace(c_tag, "OnDreamingStarted");
            m_dreaming = true;
            // If the path has not arrived yet, LoadVideoPath starts playback when it does, because
            // m_dreaming is now true.
            if (m_videoLoaded)
            {
                m_playing = true;
                m_videoView.Start();
            }
        }

        public override void OnDreamingStopped()
        {
            base.OnDreamingStopped();
            Mvx.TaggedTrace(c_tag, "OnDreamingStopped");
            m_dreaming = false;
            // m_playing limits StopPlayback to after a Start has happened.
            if (m_playing)
            {
                m_playing = false;
                m_videoView.StopPlayback();
            }
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            if (m_videoPathCancellationTokenSource != null)
            {
                m_videoPathCancellationTokenSource.Cancel();
                m_videoPathCancellationTokenSource = null;
            }
        }

        // Runs as async void, not awaited by its callers, and each failed attempt starts the next
        // one by recursion. A null path that was not cancelled is retried; with c_maxRetries at 3,
        // the attempts are numbered 0 to 3, four in all, before the error view shows. A cancelled
        // attempt neither retries nor shows the error.
        private async void LoadVideoPath(int retry)
        {
            var tokenSource = new CancellationTokenSource();
            m_videoPathCancellationTokenSource = tokenSource;
            
            var videoPath = await VideoStreamUtility.GetStreamPath(tokenSource.Token);
            if (videoPath != null)
            {
                m_videoLoaded = true;
                m_videoView.SetVideoPath(videoPath);

                if (m_dreaming)
                {
                    m_playing = true;
                    m_videoView.Start();
                }
            }
            else if(!tokenSource.IsCancellationRequested)
            {
                if (retry < c_maxRetries)
                {
                    LoadVideoPath(retry + 1);
                }
                else
                {
                    ShowErrorScreen();
                }
            }
        }
    }
}
