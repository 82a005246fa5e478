/*
 * Describes one wallpaper resolution for a list, holding the pixel size, its text such as
 * 1080×1920, and an optional label.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Libronix.Utility;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public sealed class WallpaperSize
    {
        public WallpaperSize(Size size, IEnumerable<string> labels = null)
        {
            m_size = size;
            m_sizeText = $"{m_size.Width}×{m_size.Height}";
            // With no labels, Label stays null rather than empty, while labels phone and tablet
            // give "phone, tablet".
            m_label = labels != null ? labels.Join(", ") : null;
        }

        public Size Size => m_size;
        public string SizeText => m_sizeText;
        public string Label => m_label;

        private readonly Size m_size;
        private readonly string m_sizeText;
        private readonly string m_label;
    }
}
