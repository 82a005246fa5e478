// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// JSON, handed on to Newtonsoft.Json.
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Libronix.Utility.Json
{
	public sealed class JsonInputSettings
	{
		/// <summary>
		/// When false (the default), a JSON property that the type lacks is an error.
		/// </summary>
		public bool IgnoresExtraProperties { get; set; }
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(this string json, JsonInputSettings settings = null)
		{
			return (T) FromJson(json, typeof(T), settings);
		}

		public static string ToJson(this object value)
		{
			return JsonConvert.SerializeObject(value);
		}

		internal static object FromJson(string json, Type type, JsonInputSettings settings)
		{
			return JsonConvert.DeserializeObject(json, type, new JsonSerializerSettings
			{
				MissingMemberHandling = settings != null && settings.IgnoresExtraProperties ? MissingMemberHandling.Ignore : MissingMemberHandling.Error,
			});
		}
	}
}

namespace Libronix.Utility.Json.Converters
{
	/// <summary>
	/// A date without a time, written and read as "yyyy-MM-dd".
	/// </summary>
	public sealed class IsoDateOnlyJsonConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(DateTime) || objectType == typeof(DateTime?);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
				return null;
			if (reader.Value is DateTime dateTime)
				return dateTime.Date;
			return DateTime.ParseExact((string) reader.Value, c_format, CultureInfo.InvariantCulture);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.WriteValue(((DateTime) value).ToString(c_format, CultureInfo.InvariantCulture));
		}

		private const string c_format = "yyyy'-'MM'-'dd";
	}
}
