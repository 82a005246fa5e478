/*
 * Hands out connector providers through a delegate fixed when the factory is built. The factory
 * comes from one of two static methods. The local-storage one places the database file under the
 * platform's application support folder. The in-memory one ignores paths entirely.
 * GetProviderForPath only times the call in the debug log and passes its arguments straight to
 * that delegate. BasePath returns the folder name given to the local-storage method, and is null
 * for the in-memory factory.
 */
using Libronix.Utility.Data;
using Libronix.Utility.Logging;
using System;
using System.Data;

namespace Lorvinix.Mobile
{
	public sealed class ConnectorProviderFactory : IConnectorProviderFactory
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof(ConnectorProviderFactory).Name);

		#region Fields
		/// <summary>
		/// Takes the relative path and the four database callbacks from GetProviderForPath, in that
		/// order, and returns the provider built from them.
		/// </summary>
		private readonly Func<string, Func<string, IDbConnection>, Func<IConnector, bool>, Action<IConnector>, Func<string, bool>, IConnectorProvider> m_fnCreateProvider;
		private readonly string m_basePath;
		#endregion

		#region Constructors
		private ConnectorProviderFactory(Func<string, Func<string, IDbConnection>, Func<IConnector, bool>, Action<IConnector>, Func<string, bool>, IConnectorProvider> fnCreateProvider, string basePath)
		{
			m_fnCreateProvider = fnCreateProvider;
			m_basePath = basePath;
		}
		#endregion

		#region Public Properties

		public static string ApplicationSupportPath
		{
			get { return PlatformServices.Instance.ApplicationSupportPath; }
		}

		#endregion

		#region Public Methods
		public static ConnectorProviderFactory CreateLocalStorageDatabaseFactory(string strPath)
		{
			if (strPath == null) { throw new ArgumentNullException("strPath"); }

			// The path is built as ApplicationSupportPath, then strPath, then the relative path.
			// For example, "db" and "notes.db" give <support>/db/notes.db. Path.Combine drops the
			// earlier parts if strSubPath is rooted.
			return new ConnectorProviderFactory((strSubPath, fnCreateConnection, fnValidateDatabase, fnCreateDatabase, fnIsDatabaseCorrupt) =>
				PlatformServices.Instance.CreateLocalFileDatabase(System.IO.Path.Combine(ApplicationSupportPath, strPath, strSubPath),
					new LocalFileDatabaseSettings(fnCreateConnection, fnValidateDatabase, fnCreateDatabase, fnIsDatabaseCorrupt)),
				strPath);
		}

		public static ConnectorProviderFactory CreateInMemoryDatabaseFactory()
		{
			// The path, the validation callback and the corruption check are discarded here. Only
			// the connection and creation callbacks reach InMemoryDatabase.
			return new ConnectorProviderFactory((strPath, fnCreateConnection, fnValidateDatabase, fnCreateDatabase, fnIsDatabaseCorrupt) =>
				new InMemoryDatabase(fnCreateConnection, fnCreateDatabase), null);
		}
		#endregion

		#region IConnectorProviderFactory Members

		public IConnectorProvider GetProviderForPath(string relativePath, Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt)
		{
			// The timed scope closes only after the delegate returns, so the logged time includes
			// any database creation or validation the provider does.
			using (LogUtility.TimedDebug(Log, "GetProviderForPath: {0}", relativePath))
			{
				return m_fnCreateProvider(relativePath, createConnection, validateDatabase, createDatabase, isDatabaseCorrupt);
			}
		}

		#endregion

		#region Properties

		public string BasePath
		{
			get { return m_basePath; }
		}

		#endregion
	}
}
