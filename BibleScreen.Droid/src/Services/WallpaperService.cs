/*
 * Wraps the Android WallpaperManager, fetched once for the application context, to report the
 * wallpaper size and to set the wallpaper from encoded image bytes. When no manager is available,
 * IsSupported returns false and the other calls log an error, returning a 1x1 size or doing
 * nothing.
 */
using Android.App;
using BibleScreen.Core.Services;
using Libronix.Utility.Logging;
using System.Drawing;
using IWallpaperService = BibleScreen.Core.Services.IWallpaperService;

namespace BibleScreen.Droid.Services
{
	/// <summary>
	/// Android implementation of the <see cref="IWallpaperService"/>.
	/// </summary>
	public sealed class WallpaperService : IWallpaperService
	{
		private static readonly Logger Log = LogManager.GetLogger(nameof(WallpaperService));

		private readonly WallpaperManager m_wallpaperManager;

		public WallpaperService()
		{
			m_wallpaperManager = WallpaperManager.GetInstance(Application.Context);
		}

		public bool IsSupported()
		{
			return m_wallpaperManager != null;
		}

		public Size GetDesiredSize()
		{
			if (null == m_wallpaperManager)
			{
				Log.Error("GetDesiredSize: No WallpaperManager -- this shouldn't be called");
				return new Size(1, 1);
			}

			return new Size(m_wallpaperManager.DesiredMinimumWidth, m_wallpaperManager.DesiredMinimumHeight);
		}

		public Size GetMinimumSize()
		{
			// Minimum and desired sizes are the same here, both taken from the manager's desired
			// minimum dimensions.
			return GetDesiredSize();
		}

		public void SetWallpaper(byte[] bitmap)
		{
			if (null == m_wallpaperManager)
			{
				Log.Error("SetWallpaper: No WallpaperManager -- this shouldn't be called");
				return;
			}

			using (var stream = new System.IO.MemoryStream(bitmap))
			{
				m_wallpaperManager.SetStream(stream);
			}
		}
	}
}
