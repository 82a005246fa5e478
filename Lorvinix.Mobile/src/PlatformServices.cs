/*
 * Provides one platform-specific implementation of file and database services, located at runtime.
 * The first read of Instance loads the first platform assembly that can be loaded. It then reads
 * that assembly's PlatformServicesTypeAttribute and instantiates the type the attribute names.
 * Lazy<T> in its default mode runs this once across threads and caches any exception, so a failed
 * lookup rethrows on every later access.
 */
using Libronix.Utility;
using Libronix.Utility.Data;
using Libronix.Utility.Logging;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lorvinix.Mobile
{
	abstract class PlatformServices
	{
		private static readonly Lazy<PlatformServices> s_lazyPlatformServices = new Lazy<PlatformServices>(CreatePlatformServices);
		public static PlatformServices Instance
		{
			get { return s_lazyPlatformServices.Value; }
		}

		/// <summary>
		/// Wraps each settings callback so every call is timed in the debug log. The corruption
		/// check is wrapped only when one was supplied. Otherwise the three-callback constructor is
		/// used, so the result has no IsDatabaseCorrupt instead of a wrapper around null.
		/// </summary>
		protected static LocalFileDatabaseSettings LogTimedSettings(Logger log, LocalFileDatabaseSettings settings)
		{
			if (settings.IsDatabaseCorrupt != null)
			{
				return new LocalFileDatabaseSettings(x => { using (LogUtility.TimedDebug(log, "CreateConnection")) { return settings.CreateConnection(x); } },
					x => { using (LogUtility.TimedDebug(log, "ValidateDatabase")) { return settings.ValidateDatabase(x); } },
					x => { using (LogUtility.TimedDebug(log, "CreateDatabase")) { settings.CreateDatabase(x); } },
					x => { using (LogUtility.TimedDebug(log, "IsDatabaseCorrupt")) { return settings.IsDatabaseCorrupt(x); } });
			}
			else
			{
				return new LocalFileDatabaseSettings(x => { using (LogUtility.TimedDebug(log, "CreateConnection")) { return settings.CreateConnection(x); } },
					x => { using (LogUtility.TimedDebug(log, "ValidateDatabase")) { return settings.ValidateDatabase(x); } },
					x => { using (LogUtility.TimedDebug(log, "CreateDatabase")) { settings.CreateDatabase(x); } });
			}
		}

		// Note that this method should throw an exception if there is no one specific implementer of PlatformServices
		private static PlatformServices CreatePlatformServices()
		{
			try
			{
				var assemblyNames =
					new[]
					{
						"Lorvinix.Mobile.Android",
						"Lorvinix.Mobile.iOS"
					};
				// Select is lazy and FirstOrDefault stops at the first loaded assembly, so the iOS
				// name is tried only when the Android assembly fails to load.
				var assembly = assemblyNames.Select(LoadAssembly).WhereNotNull().FirstOrDefault();
				if(assembly == null)
				{
					throw new InvalidOperationException("Lorvinix.Mobile.[Platform] could not be found.");
				}
				var platformType = assembly.GetCustomAttribute<PlatformServicesTypeAttribute>();
				if(platformType == null || platformType.Type == null)
				{
					throw new InvalidOperationException("PlatformServicesTypeAttribute could not be found.");
				}
				// Activator.CreateInstance needs a public parameterless constructor on the named
				// type, and the cast fails unless the type derives from PlatformServices.
				return (PlatformServices) Activator.CreateInstance(platformType.Type);
			}
			catch(Exception ex)
			{
				// Every failure, including the two InvalidOperationExceptions above, reaches
				// callers as NotImplementedException with the cause attached as inner exception.
				throw new NotImplementedException("Error creating Lorvinix.Mobile.PlatformServices.", ex);
			}
		}

		private static Assembly LoadAssembly(string assemblyName)
		{
			try
			{
				// Only IOException, which includes the FileNotFoundException raised for a missing
				// assembly, is turned into null; other load errors fall through to the catch in
				// CreatePlatformServices.
				return Assembly.Load(new AssemblyName(assemblyName));
			}
			catch(IOException)
			{
				return null;
			}
		}

		public abstract string ApplicationSupportPath { get; }
		public abstract IConnectorProvider CreateLocalFileDatabase(string path, LocalFileDatabaseSettings settings);

		public abstract string[] GetFiles(string path);
		public abstract bool CreateDirectory(string path);
		public abstract bool DirectoryExists(string path);
		public abstract bool FileExists(string path);
		public abstract void Move(string sourceFileName, string destFileName);
		public abstract bool TryDeleteFile(string path);
	}

	/// <summary>
	/// Placed on a platform assembly to name its concrete PlatformServices subclass.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	class PlatformServicesTypeAttribute : Attribute
	{
		private readonly Type m_type;
		public PlatformServicesTypeAttribute(Type type)
		{
			m_type = type;
		}

		public Type Type { get { return m_type; } }
	}
}
