/*
 * Full-screen activity that plays the video feed of a VideoFeedViewModel and keeps the two in step
 * both ways. Player, touch, system UI, network and lifecycle events are reported to the view model
 * through its On... methods. Its PropertyChanged handler turns changes of IsMuted, VideoPath,
 * ShowPlayingState, PlaybackRequested and ShowUI into player calls, button icons and shown or
 * hidden bars. The player from the latest Prepared event is kept so mute changes can reach it, and
 * it is dropped on error, completion and stop. The bottom controls get a margin equal to the
 * navigation bar height when that bar is at the bottom, recomputed on each configuration change.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using BibleScreen.Core.ViewModels;
using BibleScreen.Droid.Util;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;
using CoreResources = BibleScreen.Core.Properties.Resources;

namespace BibleScreen.Droid.Views
{
    /// <summary>
    /// Orientation, keyboard and screen size changes go to OnConfigurationChanged instead of
    /// re-creating the activity, so the VideoView and its playback stay in place on rotation.
    /// </summary>
    [Activity(
        Label = "@string/app_name", Theme = "@style/FullscreenTheme",
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
    public class VideoFeedView : MvxActivity
    {
        private readonly static Logger Log = LogManager.GetLogger(typeof(VideoFeedView).Name);

        const string c_tag = "VideoFeedView";

        SystemUiHider m_systemUiHider;
        ImageButton m_playPause;
        ImageButton m_muteToggle;
        VideoView m_videoView;
        /// <summary>
        /// The MediaPlayer from the most recent Prepared event. It is null before preparation and
        /// after an error, completion or OnStop, and it is used only to apply the mute volume.
        /// </summary>
        MediaPlayer m_mediaPlayer;
        View m_bottomControls;
        NetworkConnectivityMonitor m_networkConnectivityMonitor;

        protected VideoFeedViewModel VideoFeedViewModel { get { return (VideoFeedViewModel)ViewModel; } }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Mvx.TaggedTrace(c_tag, "onCreate");

            SetContentView(Resource.Layout.activity_bible_screen_video_feed);

            m_networkConnectivityMonitor = new NetworkConnectivityMonitor();
            m_networkConnectivityMonitor.NetworkConnectivityChanged += NetworkConnectivityMonitor_NetworkConnectivityChanged;

            m_playPause = (ImageButton) FindViewById(Resource.Id.play_pause_button);
            m_muteToggle = (ImageButton)FindViewById(Resource.Id.mute_button);
            m_bottomControls = FindViewById(Resource.Id.bottom_controls);

            var contentView = FindViewById(Android.Resource.Id.Content);
            int flags = SystemUiHider.FLAG_HIDE_NAVIGATION;
            m_systemUiHider = SystemUiHider.GetInstance(this, contentView, flags);
            m_systemUiHider.Setup();
            m_systemUiHider.OnVisibilityChanged += (sender, visible) =>
            {
                Mvx.TaggedTrace(c_tag, "SystemUiHider.OnVisibilityChanged: {0}", visible);
                VideoFeedViewModel.OnSystemUIVisibilityChanged(visible);
            };

            contentView.Touch += (sender, args) =>
            {
                Mvx.TaggedTrace(c_tag, "MainView.Touch");
                VideoFeedViewModel.OnUITouched();
                // Leaving the touch unhandled lets it go on to other handlers after the view model
                // has been told of it.
                args.Handled = false;
            };

            m_videoView = (VideoView) FindViewById(Resource.Id.surface_view);
            // LayoutStable asks for a layout that stays the same as the system bars appear and
            // disappear.
            m_videoView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LayoutStable;

            m_videoView.Error += (sender, args) =>
            {
                Mvx.TaggedError(c_tag, "VideoView.Error: " + args.What);
                // A failed player must not receive later volume changes.
                m_mediaPlayer = null;
                VideoFeedViewModel.OnPlaybackError();
            };

            m_videoView.Prepared += (preparedSender, preparedArgs) =>
            {
                m_mediaPlayer = (MediaPlayer)preparedSender;

                var volume = VideoFeedViewModel.IsMuted ? 0.0f : 1.0f;
                m_mediaPlayer.SetVolume(volume, volume);

                // Before JellyBeanMr1 the player has no VideoRenderingStart info, so the start is
                // reported as soon as the player is prepared; later versions wait for the first
                // rendered frame below.
                if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBeanMr1)
                {
                    VideoFeedViewModel.OnPlaybackStarted();
                }

                Mvx.TaggedTrace(c_tag, "VideoView.Prepared");
                ((MediaPlayer)preparedSender).Info += (infoSender, infoArgs) =>
                {
                    Mvx.TaggedTrace(c_tag, "VideoView.Info value={0}", infoArgs.What);
                    // Each prepared player gets its own Info handler; buffering start and end
                    // switch the view model's buffering state on and off.
                    switch (infoArgs.What)
                    {
                        case MediaInfo.BufferingStart:
                            VideoFeedViewModel.OnPlaybackBufferingChanged(true);
                            break;
                        case MediaInfo.BufferingEnd:
                            VideoFeedViewModel.OnPlaybackBufferingChanged(false);
                            break;
                        case MediaInfo.VideoRenderingStart:
                            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
                            {
                                VideoFeedViewModel.OnPlaybackStarted();
                            }
                            break;
                    }
                };
            };

            m_videoView.Completion += (sender, args) =>
            {
                Mvx.TaggedTrace(c_tag, "VideoView.Completion");
                // A completed player is dropped so mute changes do not reach it.
                m_mediaPlayer = null;
                VideoFeedViewModel.OnPlaybackCompleted();
            };

            // The icons are set once from the current view-model state; the PropertyChanged
            // handler below keeps them current.
            m_playPause.SetImageBitmap(BitmapUtility.CreateFromResource(Resources, VideoFeedViewModel.ShowPlayingState ? Resource.Drawable.ic_action_pause : Resource.Drawable.ic_action_play));
            m_muteToggle.SetImageBitmap(BitmapUtility.CreateFromResource(Resources, VideoFeedViewModel.IsMuted ? Resource.Drawable.ic_action_volume_muted : Resource.Drawable.ic_action_volume_on));

            // Each property is checked on its own, so one notification can run several of the
            // blocks below.
            VideoFeedViewModel.PropertyChanged += (sender, args) =>
            {
                if (NotifyPropertyChangedUtility.HasChanged(args, VideoFeedViewModel.IsMutedPropertyName))
                {
                    Mvx.TaggedTrace(c_tag, "HasChanged: IsMuted");
                    m_muteToggle.SetImageBitmap(BitmapUtility.CreateFromResource(Resources, VideoFeedViewModel.IsMuted ? Resource.Drawable.ic_action_volume_muted : Resource.Drawable.ic_action_volume_on));
                    // With no prepared player, the new volume is applied later by the Prepared
                    // handler, which reads IsMuted.
                    if (m_mediaPlayer != null)
                    {
                        var volume = VideoFeedViewModel.IsMuted ? 0.0f : 1.0f;
                        m_mediaPlayer.SetVolume(volume, volume);
                    }
                }

                if (NotifyPropertyChangedUtility.HasChanged(args, VideoFeedViewModel.VideoPathPropertyName))
                {
                    Mvx.TaggedTrace(c_tag, "HasChanged: VideoPath");
                    // A new path replaces the video source; playback starts at once only if it has
                    // already been requested, and otherwise waits for PlaybackRequested.
                    if (VideoFeedViewModel.VideoPath != null)
                    {
                        m_videoView.SetVideoPath(VideoFeedViewModel.VideoPath);
                        if (VideoFeedViewModel.PlaybackRequested)
                        {
                            m_videoView.Start();
                        }
                    }
                }

                if (NotifyPropertyChangedUtility.HasChanged(args, VideoFeedViewModel.ShowPlayingStatePropertyName))
                {
                    Mvx.TaggedTrace(c_tag, "HasChanged: ShowPlayingState");
                    m_playPause.SetImageBitmap(BitmapUtility.CreateFromResource(Resources, VideoFeedViewModel.ShowPlayingState ? Resource.Drawable.ic_action_pause : Resource.Drawable.ic_action_play));
                }

                if (NotifyPropertyChangedUtility.HasChanged(args, VideoFeedViewModel.PlaybackRequestedPropertyName))
                {
                    Mvx.TaggedTrace(c_tag, "HasChanged: PlaybackRequested");
                    if (VideoFeedViewModel.PlaybackRequested)
                    {
                        // With no path yet, nothing starts here; the VideoPath block above starts
                        // playback when the path arrives, since PlaybackRequested is then true.
                        if (VideoFeedViewModel.VideoPath != null)
                        {
                            // From Paused, Start alone resumes and the start is reported right
                            // away. In any other state the path is set again first, and the start
                            // is reported later by the player events.
                            if (VideoFeedViewModel.PlaybackState == PlaybackState.Paused)
                            {
                                m_videoView.Start();
                                VideoFeedViewModel.OnPlaybackStarted();
                            }
                            else
                            {
                                m_videoView.SetVideoPath(VideoFeedViewModel.VideoPath);
                                m_videoView.Start();
                            }
                        }
                    }
                    else
                    {
                        // Stopping takes one of two routes. A playing video is paused and reported
                        // paused. Otherwise, if a path exists, playback is stopped and reported
                        // stopped.
                        if (m_videoView.IsPlaying)
                        {
                            m_videoView.Pause();
                            VideoFeedViewModel.OnPlaybackPaused();
                        }
                        else if (VideoFeedViewModel.VideoPath != null)
                        {
                            m_videoView.StopPlayback();
                            VideoFeedViewModel.OnPlaybackStopped();
                        }
                    }
                }

                if (NotifyPropertyChangedUtility.HasChanged(args, VideoFeedViewModel.ShowUIPropertyName))
                {
                    Mvx.TaggedTrace(c_tag, "HasChanged: ShowUI");
                    if (VideoFeedViewModel.ShowUI)
                    {
                        m_systemUiHider.Show();

                        // The IsShowing checks keep Show and Hide from being called when the
                        // action bar is already in that state.
                        if (!this.ActionBar.IsShowing)
                        {
                            this.ActionBar.Show();
                        }
                    }
                    else
                    {
                        m_systemUiHider.Hide();

                        if (this.ActionBar.IsShowing)
                        {
                            this.ActionBar.Hide();
                        }
                    }
                }
            };

            // The margin is set here and again in OnConfigurationChanged, because rotation does
            // not re-create the activity.
            SetBottomControlsMargin();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            SetBottomControlsMargin();
        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.video_feed_menu, menu);

            // Titles set in code replace whatever the menu resource defines.
            var shareItem = menu.FindItem(Resource.Id.action_share);
            shareItem.SetTitle("Share");
            var shareActionProvider = (ShareActionProvider)shareItem.ActionProvider;

            // Setup the share intent early, when the Intent can't be empty
            var intent = new Intent(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraText, CoreResources.ShareText);
            intent.PutExtra(Intent.ExtraSubject, CoreResources.ShareTitle);
            intent.SetType("text/plain");
            shareActionProvider.SetShareIntent(intent);

            IMenuItem wallpapersItem = menu.FindItem(Resource.Id.action_wallpapers);
            wallpapersItem.SetTitle("Wallpapers");

            IMenuItem aboutItem = menu.FindItem(Resource.Id.action_about);
            aboutItem.SetTitle("About");

            return base.OnCreateOptionsMenu(menu);
        }

        protected override void OnResume()
        {
            base.OnResume();
            Mvx.TaggedTrace(c_tag, "onResume");
            // Connectivity is watched only between OnResume and OnPause, and the view model's
            // focus is reported in the same pair.
            m_networkConnectivityMonitor.StartMonitoring();
            VideoFeedViewModel.IsFocusedChanged(true);
        }

        protected override void OnPause()
        {
            base.OnPause();

            Mvx.TaggedTrace(c_tag, "onPause");
            m_networkConnectivityMonitor.StopMonitoring();
            VideoFeedViewModel.IsFocusedChanged(false);
        }

        protected override void OnStop()
        {
            base.OnStop();
            // When a path exists, the player reference is dropped and the view model is told that
            // playback stopped; the VideoView itself is not called here.
            if (VideoFeedViewModel.VideoPath != null)
            {
                m_mediaPlayer = null;
                VideoFeedViewModel.OnPlaybackStopped();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Mvx.TaggedTrace(c_tag, "onDestroy");
            // Detaching the handler keeps the monitor from calling into this destroyed activity.
            m_networkConnectivityMonitor.NetworkConnectivityChanged -= NetworkConnectivityMonitor_NetworkConnectivityChanged;
            VideoFeedViewModel.ViewDestroyed();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Failing here on a wrong type means the cast in the VideoFeedViewModel property
            // cannot fail later; a null ViewModel is let through.
            if (ViewModel != null && !(ViewModel is VideoFeedViewModel))
            {
                throw new InvalidOperationException("ViewModel set to type other than VideoFeedViewModel: " + ViewModel.GetType());
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_wallpapers:
                    if (VideoFeedViewModel.ShowWallpapersCommand.CanExecute(null))
                    {
                        VideoFeedViewModel.ShowWallpapersCommand.Execute(null);
                    }
                    // The item counts as handled even when the command cannot execute.
                    return true;
                case Resource.Id.action_about:
                    if (VideoFeedViewModel.ShowAboutCommand.CanExecute(null))
                    {
                        VideoFeedViewModel.ShowAboutCommand.Execute(null);
                    }
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void NetworkConnectivityMonitor_NetworkConnectivityChanged(object sender, NetworkConnectivityChangedEventArgs args)
        {
            VideoFeedViewModel.OnNetworkConnectivityChanged(args.IsConnected);
        }

        /// <summary>
        /// Sets the bottom margin to the navigation bar height when the bar runs along the bottom,
        /// else 0. Example: full 1080x1920 and usable 1080x1794 give (1080,126); X &gt; Y, so the
        /// margin is 126. Full 1920x1080 and usable 1794x1080 give (126,1080), so the margin is 0.
        /// </summary>
        private void SetBottomControlsMargin()
        {
            var bottomControlsLayoutParams = (ViewGroup.MarginLayoutParams)m_bottomControls.LayoutParameters;

            var navBarSize = NavBarSize();

            if (navBarSize.X > navBarSize.Y)
            {
                bottomControlsLayoutParams.BottomMargin = navBarSize.Y;
            }
            else
            {
                bottomControlsLayoutParams.BottomMargin = 0;
            }
        }

        /// <summary>
        /// Returns the navigation bar's width and height, taking the gap between the real and
        /// usable display size on the axis where they differ, or (0,0) if they match.
        /// </summary>
        private Point NavBarSize()
        {
            var defaultDisplay = WindowManager.DefaultDisplay;
            var usableSize = new Point();
            var fullSize = new Point();
            defaultDisplay.GetSize(usableSize);
            if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
            {
                defaultDisplay.GetRealSize(fullSize);
            }
            else
            {
                // Before JellyBeanMr1 there is no GetRealSize, so the raw size is read by
                // reflection through the display's getRawWidth and getRawHeight methods.
                try
                {
                    fullSize.X = (int)defaultDisplay.Class.GetMethod("getRawWidth").Invoke(defaultDisplay);
                    fullSize.Y = (int)defaultDisplay.Class.GetMethod("getRawHeight").Invoke(defaultDisplay);
                }
                catch (Java.Lang.Exception)
                {
                    // On failure fullSize stays (0,0), both checks below fail, and the result is
                    // (0,0), which gives a zero margin.
                    Log.Error("Error getting navigation bar dimensions");
                }
            }

            if (usableSize.X < fullSize.X)
            {
                return new Point(fullSize.X - usableSize.X, usableSize.Y);
            }
            if (usableSize.Y < fullSize.Y)
            {
                return new Point(usableSize.X, fullSize.Y - usableSize.Y);
            }
            return new Point();
        }
    }
}
