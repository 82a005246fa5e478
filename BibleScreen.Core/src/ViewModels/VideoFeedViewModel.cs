/*
 * Drives a streaming video screen by fetching a stream path asynchronously with retries, tracking
 * the playback state that the player view reports back, and deciding when the splash screen,
 * connectivity error and overlay controls are shown. Commands, focus changes and network changes
 * call Play or Pause, which set the playback request and start or cancel the path fetch. The
 * player view then reports through the OnPlayback methods, which set PlaybackState and the display
 * flags. A delayed caller hides the overlay two seconds after playback is requested or started.
 * The video path is carried across view recreation by SaveState and ReloadState, and the mute flag
 * is kept in user settings.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using BibleScreen.Core.Util;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Libronix.Utility.Logging;
using Lorvinix.Mobile;
using Lorvinix.Mobile.ViewModels;
using System.Windows.Input;

namespace BibleScreen.Core.ViewModels
{
	public sealed class VideoFeedViewModel : ViewModelBase, ILifecycleAwareViewModel
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof (VideoFeedViewModel).Name);

		/// <summary>
		/// retryCount starts at 0 and a retry happens while it is below 3, so a failing path fetch
		/// is tried four times in all (counts 0, 1, 2 and 3) before the error state is shown.
		/// </summary>
		private const int c_maxRetries = 3;
		private const string c_isMutedSettingKey = "IsMuted";

		/// <summary>
		/// These names are computed once from expressions, so renaming a property keeps them in
		/// step; some setters pass them to SetPropertyField.
		/// </summary>
		public readonly string VideoPathPropertyName;
		public readonly string IsMutedPropertyName;
		public readonly string ShowConnectivityErrorPropertyName;
		public readonly string ShowUIPropertyName;
		public readonly string ShowSplashScreenPropertyName;
		public readonly string ShowPlayingStatePropertyName;
		public readonly string PlaybackRequestedPropertyName;

		private readonly DelayedTaskCaller m_hideUICaller;
		private readonly UserSettings m_userSettings;

		private bool m_autoPlay;
		private bool m_showPlayingState;
		private bool m_playbackRequested;
		private string m_videoPath;
		/// <summary>
		/// This is non-null only while a path fetch is in flight. After the await, its identity is
		/// compared to tell whether a cancel or a newer fetch has superseded the fetch.
		/// </summary>
		private CancellationTokenSource m_loadVideoStreamCancellationSource;
		private PlaybackState m_playbackState;
		private bool m_isMuted;
		private bool m_isBuffering;
		private bool m_showConnectivityError;
		private bool m_showUI;
		private bool m_showSplashScreen;

		public VideoFeedViewModel(UserSettings userSettings)
		{
			VideoPathPropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.VideoPath);
			IsMutedPropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.IsMuted);
			ShowConnectivityErrorPropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.ShowConnectivityError);
			ShowUIPropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.ShowUI);
			ShowSplashScreenPropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.ShowSplashScreen);
			ShowPlayingStatePropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.ShowPlayingState);
			PlaybackRequestedPropertyName = ExpressionUtility.GetPropertyName((VideoFeedViewModel x) => x.PlaybackRequested);

			Log.Debug("ctor");
			m_userSettings = userSettings;
			CanHideUI = true;
			// TaskScheduler.FromCurrentSynchronizationContext needs a current synchronization
			// context, so the view model must be built where one exists, and the hide callback
			// then runs on that context.
			m_hideUICaller = new DelayedTaskCaller(TimeSpan.FromSeconds(2), () =>
			{
				if (CanHideUI)
				{
					ShowUI = false;
				}
				else
				{
					// While the view forbids hiding, the caller is asked to run again rather than
					// hide, so the check repeats until CanHideUI becomes true or the caller is
					// cancelled.
					m_hideUICaller.CallSoon();
				}
			}, TaskScheduler.FromCurrentSynchronizationContext());
			m_showSplashScreen = true;
			m_showUI = true;
			// With autoPlay set, the first time the view gains focus it starts playback.
			m_autoPlay = true;
			m_isMuted = userSettings.GetBoolValue(c_isMutedSettingKey, false);
		}

		public string VideoPath
		{
			get { return m_videoPath; }
			private set
			{
				if (m_videoPath != value)
				{
					Log.Debug("Setting VideoPath={0} (prev={1})", value, m_videoPath);
					m_videoPath = value;
					RaisePropertyChanged(() => VideoPath);
				}
			}
		}

		public bool IsWorking
		{
			get
			{
				// For example, once the path has loaded the state is Stopped, but after Play the
				// request flag is true, so this stays true until the player reports Playing.
				return m_playbackState == PlaybackState.Loading || (m_playbackRequested && m_playbackState != PlaybackState.Playing) || m_isBuffering;
			}
		}

		public bool IsMuted
		{
			get { return m_isMuted; }
			set
			{
				// The setting is written only when the value actually changed.
				if (SetPropertyField(() => IsMuted, value, ref m_isMuted))
				{
					m_userSettings.SetBoolValue(c_isMutedSettingKey, m_isMuted);
				}
			}
		}

		public PlaybackState PlaybackState
		{
			get { return m_playbackState; }
			private set
			{
				Log.Debug("Setting PlaybackState={0} (prev={1})", value, m_playbackState);
				if (SetPropertyField(() => PlaybackState, value, ref m_playbackState))
				{
					// IsWorking is derived from the playback state, so its listeners must be told
					// as well.
					RaisePropertyChanged(() => IsWorking);
				}
			}
		}

		public bool ShowConnectivityError
		{
			get { return m_showConnectivityError; }
			private set
			{
				Log.Debug("Setting ShowConnectivityError={0} (prev={1})", value, m_showConnectivityError);
				SetPropertyField(ShowConnectivityErrorPropertyName, value, ref m_showConnectivityError);
			}
		}

		public bool ShowUI
		{
			get { return m_showUI; }
			private set
			{
				Log.Debug("Setting ShowUI={0} (prev={1})", value, m_showUI);
				SetPropertyField(ShowUIPropertyName, value, ref m_showUI);
			}
		}

		public bool CanHideUI
		{
			get; set;
		}

		public bool ShowSplashScreen
		{
			get { return m_showSplashScreen; }
			private set
			{
				if (m_showSplashScreen != value)
				{
					Log.Debug("Setting ShowSplashScreen={0} (prev={1})", value, m_showSplashScreen);
					m_showSplashScreen = value;
					RaisePropertyChanged(() => ShowSplashScreen);
				}
			}
		}

		public bool ShowPlayingState
		{
			get { return m_showPlayingState; }
			private set
			{
				if (m_showPlayingState != value)
				{
					Log.Debug("Setting ShowPlayingState={0} (prev={1})", value, m_showPlayingState);
					m_showPlayingState = value;
					RaisePropertyChanged(() => ShowPlayingState);
				}
			}
		}

		public bool PlaybackRequested
		{
			get { return m_playbackRequested; }
			private set
			{
				if (m_playbackRequested != value)
				{
					Log.Debug("Setting PlaybackRequested={0} (prev={1})", value, m_playbackRequested);
					m_playbackRequested = value;
					RaisePropertyChanged(() => PlaybackRequested);
					RaisePropertyChanged(() => IsWorking);
				}
			}
		}

		public ICommand TogglePlayPauseCommand
		{
			get
			{
				// Each read of the property builds a new command instance.
				return new MvxCommand(TogglePlayPause);
			}
		}

		public ICommand ToggleMuteCommand
		{
			get
			{
				return new MvxCommand(ToggleMute);
			}
		}

		public ICommand ShowAboutCommand
		{
			get
			{
				return new MvxCommand(
					() =>
					{
						ShowViewModel<AboutViewModel>();
						ShowUI = true;
						// Any pending hide is cancelled so the overlay stays visible while the
						// other screen is shown.
						m_hideUICaller.Cancel();
					});
			}
		}

		public ICommand ShowWallpapersCommand
		{
			get
			{
				return new MvxCommand(
					() =>
					{
						ShowViewModel<WallpapersViewModel>();
						ShowUI = true;
						m_hideUICaller.Cancel();
					});
			}
		}

		public override void Start()
		{
			base.Start();

			Log.Debug("Start");
			// This sets the field directly, with no change notification. It is NotLoaded when no
			// path was restored by ReloadState, and Stopped otherwise.
			m_playbackState = m_videoPath == null ? PlaybackState.NotLoaded : PlaybackState.Stopped;
		}

		public void ReloadState(SavedState savedState)
		{
			Log.Debug("ReloadState, saved VideoPath={0}", savedState.IfNotNull(x => x.VideoPath));
			// A null saved state leaves the path null; the field is written without notification.
			m_videoPath = savedState.IfNotNull(x => x.VideoPath);
		}

		public SavedState SaveState()
		{
			Log.Debug("SaveState, current VideoPath={0}", m_videoPath);
			return new SavedState
				   {
					   VideoPath = m_videoPath
				   };
		}

		/// <summary>
		/// Play calls this on every request, but a fetch starts only when there is no path and none
		/// is already in flight, so repeated calls do nothing.
		/// </summary>
		private async void LoadVideoPathIfNeeded(int retryCount)
		{
			Log.Debug("LoadVideoPathIfNeeded, m_videoPath null={0}, already loading={1}", m_videoPath == null, m_loadVideoStreamCancellationSource != null);
			if (m_videoPath == null && m_loadVideoStreamCancellationSource == null)
			{
				PlaybackState = PlaybackState.Loading;
				var cancellationSource = new CancellationTokenSource();
				m_loadVideoStreamCancellationSource = cancellationSource;
				var videoPath = await VideoStreamUtility.GetStreamPath(cancellationSource.Token);
				// A mismatch means Pause cancelled this fetch or a newer one replaced it, so the
				// result is dropped without touching state.
				if (m_loadVideoStreamCancellationSource == cancellationSource)
				{
					m_loadVideoStreamCancellationSource = null;
					if (!cancellationSource.IsCancellationRequested)
					{
						if (videoPath == null)
						{
							if (retryCount < c_maxRetries)
							{
								// The retry starts a new fetch at once, with no delay and without
								// awaiting it; the state stays Loading meanwhile.
								LoadVideoPathIfNeeded(retryCount + 1);
							}
							else
							{
								// After the last failed attempt, the request is cleared and the
								// error panel with the overlay replaces the splash screen.
								PlaybackState = PlaybackState.LoadingError;
								PlaybackRequested = false;
								ShowPlayingState = false;
								ShowSplashScreen = false;
								ShowConnectivityError = true;
								m_hideUICaller.Cancel();
								ShowUI = true;
							}
						}
						else
						{
							PlaybackState = PlaybackState.Stopped;
							// Once the path is stored, later Play calls skip fetching and reuse
							// it.
							VideoPath = videoPath;
						}
					}
				}
			}
		}

		private void StopLoadingVideoPath()
		{
			Log.Debug("StopLoadingVideoPath, currently loading = {0}", m_loadVideoStreamCancellationSource != null);
			if (m_loadVideoStreamCancellationSource != null)
			{
				m_loadVideoStreamCancellationSource.Cancel();
				m_loadVideoStreamCancellationSource = null;
				// The fetch never produced a path, so the state returns to NotLoaded rather than
				// Stopped.
				PlaybackState = PlaybackState.NotLoaded;
			}
		}

		public void TogglePlayPause()
		{
			Log.Debug("TogglePlayPause");
			// The toggle follows what the user asked for, the playing-state flag, not the player's
			// reported state, so it works during loading too.
			if (m_showPlayingState)
			{
				Pause();
			}
			else
			{
				Play();
			}
		}

		public void Play()
		{
			Log.Debug("Play");
			LoadVideoPathIfNeeded(0);

			// Playing again from the error state swaps the error panel back for the splash screen
			// while loading retries.
			if (m_showConnectivityError)
			{
				ShowSplashScreen = true;
				ShowConnectivityError = false;
			}
			PlaybackRequested = true;
			ShowPlayingState = true;
			// A hide is scheduled only if the overlay is currently visible.
			if (m_showUI)
			{
				m_hideUICaller.CallSoon();
			}
		}

		public void Pause()
		{
			Log.Debug("Pause");
			StopLoadingVideoPath();
			PlaybackRequested = false;
			ShowPlayingState = false;
			m_hideUICaller.Cancel();
			ShowUI = true;
		}

		public void ToggleMute()
		{
			Log.Debug("ToggleMute");
			IsMuted = !m_isMuted;
		}

		/// <summary>
		/// The player callbacks below assume a stream path has already been loaded and fail
		/// verification otherwise.
		/// </summary>
		private void VerifyVideoPathLoaded()
		{
			Verify.IsNotNull(m_videoPath);
		}

		public void OnPlaybackStarted()
		{
			Log.Debug("OnPlaybackStarted");
			VerifyVideoPathLoaded();
			PlaybackState = PlaybackState.Playing;
			PlaybackRequested = true;
			ShowPlayingState = true;
			ShowSplashScreen = false;
			ShowConnectivityError = false;
			if (m_showUI)
			{
				m_hideUICaller.CallSoon();
			}
		}

		public void OnPlaybackPaused()
		{
			Log.Debug("OnPlaybackPaused");
			VerifyVideoPathLoaded();
			PlaybackState = PlaybackState.Paused;
			PlaybackRequested = false;
			ShowPlayingState = false;
			m_hideUICaller.Cancel();
			ShowUI = true;
		}

		public void OnPlaybackStopped()
		{
			Log.Debug("OnPlaybackStopped");
			VerifyVideoPathLoaded();
			// The splash screen stays hidden while the error panel is up, so the two are not shown
			// together.
			if (!m_showConnectivityError)
			{
				ShowSplashScreen = true;
			}
			PlaybackState = PlaybackState.Stopped;
			PlaybackRequested = false;
			ShowPlayingState = false;
			m_hideUICaller.Cancel();
			ShowUI = true;
		}

		public void OnPlaybackCompleted()
		{
			Log.Debug("OnPlaybackCompleted");
			VerifyVideoPathLoaded();
			// Completion stops and then plays again. Because the path is already loaded, Play does
			// not fetch it again, so the video loops.
			OnPlaybackStopped();
			Play();
		}

		public void OnPlaybackBufferingChanged(bool isBuffering)
		{
			Log.Debug("OnPlaybackBufferingChanged: {0}", isBuffering);
			VerifyVideoPathLoaded();
			m_isBuffering = isBuffering;
			// Buffering affects only IsWorking, which the stored flag feeds.
			RaisePropertyChanged(() => IsWorking);
		}

		public void OnPlaybackError()
		{
			Log.Debug("OnPlaybackError");
			VerifyVideoPathLoaded();
			PlaybackState = PlaybackState.PlaybackError;
			PlaybackRequested = false;
			ShowPlayingState = false;
			ShowSplashScreen = false;
			ShowConnectivityError = true;
			m_hideUICaller.Cancel();
			ShowUI = true;
		}

		public void OnUITouched()
		{
			Log.Debug("OnUITouched");
			// Touching a hidden overlay shows it and schedules a hide. Touching while a hide is
			// pending calls CallSoon again. When nothing is pending, as when paused or stopped,
			// the overlay just stays up.
			if (!m_showUI)
			{
				Log.Error("UI hidden but we aren't in the playing UI state");
				ShowUI = true;
				m_hideUICaller.CallSoon();
			}
			else if (m_hideUICaller.IsPending)
			{
				m_hideUICaller.CallSoon();
			}
		}

		public void OnSystemUIVisibilityChanged(bool isVisible)
		{
			Log.Debug("OnSystemUIVisibilityChanged: {0}", isVisible);
			ShowUI = isVisible;
			// The overlay follows the system UI visibility, and a hide is scheduled again only
			// while playback is requested.
			if (isVisible && m_showPlayingState)
			{
				m_hideUICaller.CallSoon();
			}
		}

		public void OnNetworkConnectivityChanged(bool isConnected)
		{
			Log.Debug("OnNetworkConnectivityChanged: {0}", isConnected);
			// Only a connection that returns while the error panel is shown triggers an automatic
			// retry through Play.
			if (m_showConnectivityError && isConnected)
			{
				Play();
			}
		}

		public void IsFocusedChanged(bool isFocused)
		{
			Log.Debug("IsFocusedChangedCore: {0}", isFocused);
			// Losing focus while playing pauses and sets autoPlay, so regaining focus resumes
			// playback. Losing focus while paused leaves autoPlay false, so playback stays paused.
			if (isFocused)
			{
				if (m_autoPlay)
				{
					m_autoPlay = false;
					Play();
				}
			}
			else if (m_showPlayingState)
			{
				m_autoPlay = true;
				Pause();
			}
		}

		public void ViewDestroyed()
		{
			Log.Debug("ViewDestroyedCore");
		}

		/// <summary>
		/// Only the video path is carried across view recreation; playback state is rebuilt by
		/// Start, and mute comes from user settings.
		/// </summary>
		public class SavedState
		{
			public string VideoPath { get; set; }
		}
	}
}
