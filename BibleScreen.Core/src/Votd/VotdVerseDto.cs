/*
 * One verse as parsed from the service, with its id, language, reference, version, text, a list of
 * dates, its image files and share links.
 */
using Cirrious.CrossCore;
using JetBrains.Annotations;
using System;
using System.Collections.ObjectModel;
using Libronix.Utility;
using Libronix.Utility.Json.Converters;
using Newtonsoft.Json;

namespace BibleScreen.Core.Votd
{
    public sealed class VotdVerseDto
    {
        public string Id { get; set; }
        public string Language { get; set; }
        public VotdReferenceDto Reference { get; set; }
        public string BibleVersion { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Each date in the list is parsed by IsoDateOnlyJsonConverter, one item at a time.
        /// </summary>
        [JsonProperty(ItemConverterType = typeof(IsoDateOnlyJsonConverter))]
        public ReadOnlyCollection<DateTime> Dates { get; set; }

        public ReadOnlyCollection<VotdFileDto> Files { get; set; }
        public ReadOnlyCollection<Uri> ShareUris { get; set; }
    }
}
