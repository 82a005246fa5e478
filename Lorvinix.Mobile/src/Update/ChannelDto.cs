/*
 * Deserialized update channel, read from the JSON field "channel", with its product, update time
 * and version entries.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Lorvinix.Mobile.Update
{
	public sealed class ChannelDto
	{
		[JsonProperty("channel")]
		public string Name { get; set; }

		public string Product { get; set; }

		public DateTime? Updated { get; set; }

		public ReadOnlyCollection<EntryDto> Entries { get; set; }
	}
}
