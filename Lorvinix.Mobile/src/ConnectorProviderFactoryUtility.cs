using System;
using System.Data;
using System.IO;
using Libronix.Utility.Data;
using Lorvinix.Mobile.SQLite;

namespace Lorvinix.Mobile
{
	/// <summary>
	/// Provides utility methods for <see cref="IConnectorProviderFactory"/>.
	/// </summary>
	public static class ConnectorProviderFactoryUtility
	{
		/// <summary>
		/// Creates a new factory that relocates the specified factory to a subpath of the factory's root path.
		/// </summary>
		/// <param name="factory">The base factory that this factory will wrap.</param>
		/// <param name="path">The directory under the base factory's path for the new provider.</param>
		/// <returns>A new factory that relocates an existing factory under the specified subpath.</returns>
		public static IConnectorProviderFactory WithSubpath(this IConnectorProviderFactory factory, string path)
		{
			// Factories can be chained; each WithSubpath adds one more folder level.
			return new SubpathConnectorProviderFactory(factory, path);
		}
	}

	/// <summary>
	/// Forwards every request to the wrapped factory with its subpath put in front of the relative
	/// path.
	/// </summary>
	internal class SubpathConnectorProviderFactory : IConnectorProviderFactory
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SubpathConnectorProviderFactory"/> class.
		/// </summary>
		/// <param name="factory">The backing <see cref="IConnectorProviderFactory"/> to wrap.</param>
		/// <param name="path">The path to the subpath to use for the source database.</param>
		public SubpathConnectorProviderFactory(IConnectorProviderFactory factory, string path)
		{
			m_factory = factory;
			m_path = path;
		}

		/// <summary>
		/// Gets the base path of the wrapped factory combined with the subpath.
		/// </summary>
		public string BasePath
		{
			// For example a base of "Data" and subpath "Books" gives "Data/Books".
			get { return Path.Combine(m_factory.BasePath, m_path); }
		}

		/// <summary>
		/// Gets an object that allows accessing a database at a particular location.
		/// </summary>
		/// <param name="relativePath">The file path, relative to <see cref="BasePath"/>.</param>
		/// <param name="createConnection">A function that is given a path to the new connector and should return a connection to that connector.</param>
		/// <param name="isDatabaseCorrupt">Optional action to test if the database exists and is readable.</param>
		/// <param name="validateDatabase">Optional action to test if the database needs to have table changes applied.</param>
		/// <param name="createDatabase">Optional action to apply table changes to database.</param>
		/// <returns>A new instance of <see cref="IConnectorProvider"/> that provides access to a database at the specified location.</returns>
		public IConnectorProvider GetProviderForPath(string relativePath, Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt)
		{
			// The subpath is joined here rather than applied to the base path, so the wrapped
			// factory still sees a path relative to its own base.
			return m_factory.GetProviderForPath(Path.Combine(m_path, relativePath), createConnection, validateDatabase, createDatabase, isDatabaseCorrupt);
		}

		private readonly IConnectorProviderFactory m_factory;
		private readonly string m_path;
	}
}
