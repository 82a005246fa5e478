/*
 * The scripture reference of a verse as parsed from the service, with a value and its display
 * text.
 */
using Cirrious.CrossCore;
using JetBrains.Annotations;
using Libronix.Utility;
using Libronix.Utility.Json.Converters;
using Newtonsoft.Json;

namespace BibleScreen.Core.Votd
{
    public sealed class VotdReferenceDto
    {
        public string Value { get; set; }
        public string Text { get; set; }
    }
}
