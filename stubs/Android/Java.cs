// Stand-in: working replacement of Mono.Android's Java.* binding layer (Java.Lang, Java.IO, Java.Interop) and Android.Runtime, written from its callers in this repo.
using System;
using System.Linq;
using Android;

namespace Java.Lang
{
	/// <summary>
	/// Base of every bound Java object. Wrapped .NET values (strings, numbers, arrays) keep their value.
	/// </summary>
	public class Object : Android.Runtime.IJavaObject
	{
		internal readonly object m_value;

		public Object()
		{
		}

		internal Object(object value) => m_value = value;
		public Class Class => new Class(GetType());
		public override string ToString() => m_value != null ? m_value.ToString() : base.ToString();
		public override bool Equals(object obj) => m_value != null ? obj is Object other && Equals(m_value, other.m_value) : base.Equals(obj);
		public override int GetHashCode() => m_value != null ? m_value.GetHashCode() : base.GetHashCode();
		public static implicit operator Object(string value) => value == null ? null : new String(value);
		public static implicit operator Object(Object[] value) => value == null ? null : new Object(value);
		public static explicit operator int(Object value) => Convert.ToInt32(value.m_value);
	}

	public sealed class String : Object, ICharSequence
	{
		public String(string value)
			: base(value ?? "")
		{
		}

		public int Length() => ((string) m_value).Length;
	}

	public interface ICharSequence : Android.Runtime.IJavaObject
	{
		int Length();
	}

	public interface IRunnable : Android.Runtime.IJavaObject
	{
	}

	/// <summary>
	/// A Java class; methods are looked up by their Java name (getFoo is GetFoo).
	/// </summary>
	public sealed class Class : Object
	{
		internal readonly Type m_type;
		internal Class(Type type) => m_type = type;
		public static Class FromType(Type type) => new Class(type);

		public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
		{
			// Java names become .NET names by upper-casing the first letter (getFoo finds GetFoo),
			// whereas Java's getMethod matches the name exactly.
			var netName = char.ToUpperInvariant(name[0]) + name.Substring(1);
			var method = m_type.GetMethod(netName, parameterTypes.Select(x => x.m_type).ToArray());
			if (method == null)
				throw new NoSuchMethodException(name);
			return new Reflect.Method(method);
		}
	}

	public sealed class Runtime : Object
	{
		Runtime()
		{
		}

		/// <summary>
		/// Each call makes a new instance, unlike Java, which always returns the one runtime
		/// object.
		/// </summary>
		public static Runtime GetRuntime() => new Runtime();

		/// <summary>
		/// The app's heap limit in bytes.
		/// </summary>
		public long MaxMemory() => Device.HeapLimit;
	}

	public class Exception : System.Exception
	{
		public Exception()
		{
		}

		public Exception(string message)
			: base(message)
		{
		}
	}

	public class IllegalStateException : Exception
	{
		public IllegalStateException()
		{
		}

		public IllegalStateException(string message)
			: base(message)
		{
		}
	}

	public class IllegalArgumentException : Exception
	{
		public IllegalArgumentException(string message)
			: base(message)
		{
		}
	}

	public class NoSuchMethodException : Exception
	{
		public NoSuchMethodException(string message)
			: base(message)
		{
		}
	}
}

namespace Java.Lang.Reflect
{
	public sealed class Method : Object
	{
		readonly System.Reflection.MethodInfo m_method;
		internal Method(System.Reflection.MethodInfo method) => m_method = method;

		public Object Invoke(Object receiver, params Object[] args)
		{
			var result = m_method.Invoke(receiver, args.Select(x => x != null && x.m_value != null ? x.m_value : (object) x).ToArray());
			return result as Object ?? (result == null ? null : new Object(result));
		}
	}
}

namespace Java.IO
{
	public class IOException : Java.Lang.Exception
	{
		public IOException(string message)
			: base(message)
		{
		}
	}

	public class File : Java.Lang.Object
	{
		readonly string m_path;
		public File(string path) => m_path = path;

		public string Path => m_path;
		public override string ToString() => m_path;
	}
}

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute(string name)
		{
		}
	}

	public static class JavaObjectExtensions
	{
		public static T JavaCast<T>(this Android.Runtime.IJavaObject instance)
			where T : class, Android.Runtime.IJavaObject
		{
			// This is a plain cast, which throws InvalidCastException when the type does not
			// match, whereas Mono.Android's JavaCast can wrap the same Java instance in the
			// requested type.
			return (T) instance;
		}
	}
}

namespace Android.Runtime
{
	public interface IJavaObject
	{
	}

	public enum JniHandleOwnership
	{
	}

	public static class Extensions
	{
		public static T JavaCast<T>(this IJavaObject instance)
			where T : class, IJavaObject
		{
			return (T) instance;
		}
	}

	/// <summary>
	/// Library resource ids are copied from the app's ids by the app's Resource.UpdateIdValues, which runs once.
	/// </summary>
	public static class ResourceIdManager
	{
		static bool s_updated;

		public static void UpdateIdValues()
		{
			if (s_updated)
				return;
			var type = Device.ResourceClass;
			if (type == null)
				return;
			s_updated = true;
			var method = type.GetMethod("UpdateIdValues", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			if (method != null)
				method.Invoke(null, null);
		}
	}
}
