/*
 * One page of verses from the service; Next carries the token for the following page, and
 * VotdWallpaperManager stops paging once it is null.
 */
using Cirrious.CrossCore;
using JetBrains.Annotations;
using System.Collections.ObjectModel;
using Libronix.Utility;
using Libronix.Utility.Json.Converters;
using Newtonsoft.Json;

namespace BibleScreen.Core.Votd
{
    public class VotdVersesDto
    {
        public ReadOnlyCollection<VotdVerseDto> Items { get; set; }
        public string Next { get; set; }
    }
}
