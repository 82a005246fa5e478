/*
 * Checks HttpUtility.ParseQueryString and HttpValueCollection: splitting and decoding, an
 * unchanged round trip, encoded and raw output with excluded keys, case-insensitive keyed access,
 * and ToDebugString.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorvinix.Mobile;
using Xunit;

namespace BibleScreen.Tests.Lib
{
	public sealed class QueryStringTests
	{
		[Theory]
		[InlineData("?a=1&b=x%20y&A=3", "a", "1|3")] // one '?' dropped, decoded, keys repeat and ignore case
		[InlineData("??a=1", "?a", "1")] // only one '?' is dropped
		[InlineData("a=b=c&d=", "a", "b=c")] // the first '=' splits
		[InlineData("q=a+b", "q", "a+b")] // '+' stays '+'
		[InlineData("flag&x=1", null, "flag")] // no '=': value without key
		public void ParseQueryStringSplitsAndDecodes(string query, string key, string values)
		{
			// Values are joined with "|" so repeated keys compare as one string; a null key
			// selects entries without "=".
			Assert.Equal(values, string.Join("|", HttpUtility.ParseQueryString(query).GetValues(key)));
		}

		[Theory]
		[InlineData("")]
		[InlineData("a=1&")]
		[InlineData("a=1&b&c=")]
		[InlineData("k%20y=a%26b")]
		public void ParsedQueryWritesBackUnchanged(string query)
		{
			// The round trip keeps a trailing "&", keys without "=", empty values and
			// percent-encoding.
			Assert.Equal(query, HttpUtility.ParseQueryString(query).ToString());
		}

		[Fact]
		public void QueryIsWrittenEncodedOrRawWithoutExcludedKeys()
		{
			var values = new HttpValueCollection { { "a b", "1&2" }, { "c", null } };

			// A space is written as "%20" and "&" as "%26", and a null value is written as "c=".
			Assert.Equal("a%20b=1%262&c=", values.ToString());
			Assert.Equal("a b=1&2&c=", values.ToString(false));
			// Keys to leave out are given as the Hashtable's keys; its values are ignored.
			Assert.Equal("c=", values.ToString(true, new Hashtable { { "a b", null } }));
			Assert.Equal("b&c=", HttpUtility.ParseQueryString("a=1&b&c=").ToString(false, new Hashtable { { "a", null } }));
		}

		[Fact]
		public void KeyedAccessUsesTheFirstMatchIgnoringCase()
		{
			var values = HttpUtility.ParseQueryString("id=1&ID=2&x=3");

			Assert.Equal("1", values["Id"]);
			values["iD"] = "9";
			// The setter changes only the first match and keeps that entry's key spelling and
			// position.
			Assert.Equal("id=9&ID=2&x=3", values.ToString());
			Assert.Throws<InvalidOperationException>(() => values["missing"]);
			// Removing "ID" also removes "id", since ContainsKey then fails for both spellings.
			values.Remove("ID");
			Assert.False(values.ContainsKey("id"));
			Assert.True(values.ContainsKey("X"));
			Assert.Throws<ArgumentNullException>(() => HttpUtility.ParseQueryString(null));
		}

		[Fact]
		public void DebugStringListsEntriesInOrder()
		{
			Assert.Equal("a=1, b=2", new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }.ToDebugString());
			Assert.Equal("", DebugUtility.ToDebugString(null));
		}
	}
}
