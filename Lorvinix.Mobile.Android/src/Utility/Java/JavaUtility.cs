using System;
using Android.Content;

namespace Lorvinix.Mobile.Android.Utility.Java
{
	/// <summary>
	/// Utility methods related to the Java programming language
	/// </summary>
	public static class JavaUtility
	{
		/// <summary>
		/// Gets the name in the format of "com.xamarin.android.Foo" type.AssemblyQualifiedName.
		/// "$" can be used to denote a nested class.
		/// </summary>
		public static string GetJavaName<T>()
		{
			return GetJavaName(typeof(T));
		}

		/// <summary>
		/// Gets the name in the format of "com.xamarin.android.Foo" type.AssemblyQualifiedName.
		/// "$" can be used to denote a nested class.
		/// </summary>
		public static string GetJavaName(Type javaType)
		{
			// Types without a namespace get the bare type name.
			var namespaceName = javaType.Namespace ?? string.Empty;
			if (namespaceName.Length > 0)
			{
				// Only the namespace is lowercased; the type name keeps its case, and nested types
				// are not given a "$" here.
				namespaceName = namespaceName.ToLowerInvariant() + ".";
			}
			
			return namespaceName + javaType.Name;
		}
	}
}
