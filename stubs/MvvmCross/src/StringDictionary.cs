// Stand-in: working replacement of MvvmCross 3 string dictionary text form (Cirrious.MvvmCross.Parse.StringDictionary), written from its callers in this repo.
using System.Collections.Generic;
using System.Text;

namespace Cirrious.MvvmCross.Parse.StringDictionary
{
	/// <summary>
	/// Writes "key=value;key=value". In keys and values a backslash, '=' and ';' are escaped with a
	/// backslash; a null value is written as the bare key.
	/// </summary>
	public class MvxStringDictionaryWriter
	{
		public string Write(IDictionary<string, string> dictionary)
		{
			StringBuilder builder = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in dictionary)
			{
				if (builder.Length != 0)
					builder.Append(';');
				Escape(builder, pair.Key);
				if (pair.Value != null)
				{
					builder.Append('=');
					Escape(builder, pair.Value);
				}
			}
			return builder.ToString();
		}

		static void Escape(StringBuilder builder, string text)
		{
			foreach (char ch in text)
			{
				if (ch == '\\' || ch == '=' || ch == ';')
					builder.Append('\\');
				builder.Append(ch);
			}
		}
	}

	/// <summary>
	/// Reads what <see cref="MvxStringDictionaryWriter"/> writes.
	/// </summary>
	public class MvxStringDictionaryParser
	{
		public IDictionary<string, string> Parse(string text)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(text))
				return result;

			StringBuilder current = new StringBuilder();
			string key = null;
			for (int index = 0; index <= text.Length; index++)
			{
				char ch = index < text.Length ? text[index] : ';';
				if (ch == '\\' && index + 1 < text.Length)
				{
					current.Append(text[++index]);
				}
				else if (ch == '=' && key == null)
				{
					key = current.ToString();
					current.Clear();
				}
				else if (ch == ';')
				{
					if (key == null)
						result[current.ToString()] = null;
					else
						result[key] = current.ToString();
					key = null;
					current.Clear();
				}
				else
				{
					current.Append(ch);
				}
			}
			return result;
		}
	}
}
