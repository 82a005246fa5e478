// Stand-in: working replacement of Mono.Android's Android.Util (Log to the console, DisplayMetrics, LruCache, attribute sets), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
	public enum LogPriority
	{
		Verbose = 2,
		Debug = 3,
		Info = 4,
		Warn = 5,
		Error = 6,
		Assert = 7,
	}

	/// <summary>
	/// Writes "P/tag: message" lines to standard error (logcat's brief format).
	/// </summary>
	public static class Log
	{
		static readonly object s_lock = new object();

		/// <summary>
		/// Writes to standard error, not to a log buffer. A priority below Device.MinLogPriority
		/// writes nothing and returns 0.
		/// </summary>
		public static int WriteLine(LogPriority priority, string tag, string msg)
		{
			if (priority < Device.MinLogPriority)
				return 0;
			var line = "VDIWEA"[(int) priority - 2] + "/" + tag + ": " + msg;
			lock (s_lock)
				Console.Error.WriteLine(line);
			return line.Length;
		}

		public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);
		public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);
		public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);
		public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);
		/// <summary>
		/// Only logs at Assert priority, where Android's may also end the process, depending on
		/// system settings.
		/// </summary>
		public static int Wtf(string tag, string msg) => WriteLine(LogPriority.Assert, tag, msg);
		public static int Wtf(string tag, string format, params object[] args) => Wtf(tag, string.Format(format, args));
	}

	public class AndroidRuntimeException : Java.Lang.Exception
	{
		public AndroidRuntimeException(string message)
			: base(message)
		{
		}
	}

	public enum DisplayMetricsDensity
	{
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; }
		public float ScaledDensity { get; set; }
		public DisplayMetricsDensity DensityDpi { get; set; }
	}

	/// <summary>
	/// The attributes of a layout element.
	/// </summary>
	public interface IAttributeSet : Android.Runtime.IJavaObject
	{
	}

	internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
	{
		public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
		readonly XElement m_element;
		readonly XAttribute[] m_attributes;

		public XmlAttributeSet(XElement element)
		{
			m_element = element;
			m_attributes = element.Attributes().Where(x => !x.IsNamespaceDeclaration).ToArray();
		}

		public string GetAttributeValue(string namespaceUri, string name) => m_attributes.FirstOrDefault(x => x.Name.LocalName == name && x.Name.NamespaceName == (namespaceUri ?? ""))?.Value;

		public string this[string androidName]
		{
			get { return GetAttributeValue(AndroidNamespace, androidName); }
		}

		/// <summary>
		/// The attributes as written, keyed "prefix:name".
		/// </summary>
		public Dictionary<string, string> ToDictionary() => m_attributes.ToDictionary(x => x.Name.Namespace == XNamespace.None ? x.Name.LocalName : m_element.GetPrefixOfNamespace(x.Name.Namespace) + ":" + x.Name.LocalName, x => x.Value);
	}

	/// <summary>
	/// Keeps recently used values up to a total size; SizeOf gives one entry's size (1 by default).
	/// </summary>
	public class LruCache : Java.Lang.Object
	{
		readonly LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> m_entries = new LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>();
		readonly int m_maxSize;
		int m_size;

		/// <summary>
		/// There is no check on maxSize: Android throws IllegalArgumentException for zero or less,
		/// while here a maxSize of 0 evicts every entry as soon as it is put.
		/// </summary>
		public LruCache(int maxSize) => m_maxSize = maxSize;

		public Java.Lang.Object Get(Java.Lang.Object key)
		{
			lock (m_entries)
			{
				var node = Find(key);
				if (node == null)
					return null;
				m_entries.Remove(node);
				m_entries.AddFirst(node);
				return node.Value.Value;
			}
		}

		public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			lock (m_entries)
			{
				var old = Find(key);
				if (old != null)
				{
					m_entries.Remove(old);
					m_size -= SizeOf(old.Value.Key, old.Value.Value);
				}
				m_entries.AddFirst(new KeyValuePair<Java.Lang.Object, Java.Lang.Object>(key, value));
				m_size += SizeOf(key, value);
				while (m_size > m_maxSize && m_entries.Count != 0)
				{
					var last = m_entries.Last.Value;
					m_entries.RemoveLast();
					m_size -= SizeOf(last.Key, last.Value);
				}
				return old?.Value.Value;
			}
		}

		protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;

		LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> Find(Java.Lang.Object key)
		{
			for (var node = m_entries.First; node != null; node = node.Next)
			{
				if (node.Value.Key.Equals(key))
					return node;
			}
			return null;
		}
	}
}
