/*
 * Describes one downloadable asset of an update entry: its location, type, target platform and
 * extra values.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvinix.Mobile.Update
{
	public sealed class AssetDto
	{
		public Uri Url { get; set; }

		public string Type { get; set; }

		public string Platform { get; set; }

		public ReadOnlyDictionary<string, object> Extras { get; set; }
	}
}
