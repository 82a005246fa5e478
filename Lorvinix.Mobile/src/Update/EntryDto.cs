/*
 * One version offered in a channel, with a display label, an update time and per-platform assets.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvinix.Mobile.Update
{
	public sealed class EntryDto
	{
		public string Version { get; set; }

		public string DisplayVersion { get; set; }

		public DateTime? Updated { get; set; }

		public ReadOnlyCollection<AssetDto> Assets { get; set; }
	}
}
