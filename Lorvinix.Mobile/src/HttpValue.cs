/*
 * Holds one mutable key/value pair; either part may be null.
 */
namespace Lorvinix.Mobile
{
	public sealed class HttpValue
	{
		public HttpValue()
		{
		}

		public HttpValue(string key, string value)
		{
			Key = key;
			Value = value;
		}

		public string Key { get; set; }

		public string Value { get; set; }
	}
}
