// Stand-in: working replacement of Mono.Android's Android.Media (the MediaPlayer behind a VideoView), written from its callers in this repo.
using System;
using Android.Widget;

namespace Android.Media
{
	public enum MediaInfo
	{
		VideoRenderingStart = 3,
		BufferingStart = 701,
		BufferingEnd = 702,
	}

	public enum MediaError
	{
		Unknown = 1,
	}

	/// <summary>
	/// One video path's player state: prepared, playing, volume. No decoding.
	/// </summary>
	public class MediaPlayer : Java.Lang.Object
	{
		readonly VideoView m_view;
		internal bool m_prepared;
		bool m_released;
		bool m_rendered;

		internal MediaPlayer(VideoView view) => m_view = view;

		public bool IsPlaying { get; private set; }
		public float LeftVolume { get; private set; } = 1;

		public event EventHandler<InfoEventArgs> Info;

		public void SetVolume(float leftVolume, float rightVolume)
		{
			LeftVolume = leftVolume;
		}

		/// <summary>
		/// Playing; the first start after preparing reports the first rendered frame.
		/// </summary>
		public void Start()
		{
			if (m_released || !m_prepared)
				return;
			IsPlaying = true;
			if (!m_rendered)
			{
				m_rendered = true;
				Device.Post(() =>
				{
					if (IsPlaying)
						RaiseInfo(MediaInfo.VideoRenderingStart);
				});
			}
		}

		public void Pause() => IsPlaying = false;

		internal void PrepareAsync(string path)
		{
			Device.Post(() =>
			{
				if (m_released)
					return;
				if (!Device.IsConnected && Uri.TryCreate(path, UriKind.Absolute, out var uri) && !uri.IsFile)
				{
					Fail(MediaError.Unknown);
					return;
				}
				m_prepared = true;
				m_view.RaisePrepared(this);
				if (m_view.m_startWhenPrepared)
					Start();
			});
		}

		internal void Release()
		{
			m_released = true;
			IsPlaying = false;
		}

		internal void RaiseInfo(MediaInfo what)
		{
			if (!m_released)
				Info?.Invoke(this, new InfoEventArgs(what));
		}

		internal void Complete()
		{
			if (m_released)
				return;
			IsPlaying = false;
			m_view.RaiseCompletion(this);
		}

		/// <summary>
		/// An error the view's listener did not handle ends playback as a completion.
		/// </summary>
		internal void Fail(MediaError what)
		{
			if (m_released)
				return;
			IsPlaying = false;
			if (!m_view.RaiseError(this, new ErrorEventArgs(what)))
				m_view.RaiseCompletion(this);
		}

		public class InfoEventArgs : EventArgs
		{
			public InfoEventArgs(MediaInfo what) => What = what;

			public MediaInfo What { get; }
		}

		public class ErrorEventArgs : EventArgs
		{
			public ErrorEventArgs(MediaError what) => What = what;

			public bool Handled { get; set; } = true;
			public MediaError What { get; }
		}
	}
}
