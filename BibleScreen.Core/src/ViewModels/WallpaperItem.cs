/*
 * Wraps a VotdVerseDto for display, exposing its id, the thumbnail URI of its first file and its
 * reference text.
 */
using System;
using System.Linq;
using Libronix.Utility.IfNotNull;
using BibleScreen.Core.Votd;
using Lorvinix.Mobile.ViewModels;

namespace BibleScreen.Core.ViewModels
{
    public sealed class WallpaperItem : ExpressionNotifyPropertyChangedBase
    {
        private readonly VotdVerseDto m_dto;

        public WallpaperItem(VotdVerseDto dto)
        {
            m_dto = dto;
        }

        public String Id
        {
            get { return m_dto.Id; }
        }

        public String ThumbnailImageUrl
        {
            // Null when the DTO has no file list, the list is empty, or the first file has no
            // thumbnail.
            get { return m_dto.Files?.FirstOrDefault()?.Thumbnail?.Uri; }
        }

        public String ReferenceText
        {
            get { return m_dto.Reference?.Text; }
        }
    }
}
