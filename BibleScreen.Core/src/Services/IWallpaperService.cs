/*
 * Contract for platform wallpaper support: report whether it works, give desired and minimum
 * sizes, and apply image bytes.
 */
using System.Drawing;

namespace BibleScreen.Core.Services
{
    public interface IWallpaperService
    {
        bool IsSupported();
        Size GetDesiredSize();
        Size GetMinimumSize();
        void SetWallpaper(byte[] bitmap);
    }
}
