// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Data: connectors to a database, their providers and factories, schema upgrades, in-memory databases.
using System;
using System.Data;
using System.Globalization;

namespace Libronix.Utility.Data
{
	/// <summary>
	/// Runs SQL against one database. Parameters are given as name, value pairs; a name may omit
	/// the leading '@'.
	/// </summary>
	public interface IConnector : IDisposable
	{
		/// <summary>
		/// Opens the connection if needed; disposing the result closes what this call opened.
		/// </summary>
		Scope OpenConnection();

		/// <summary>
		/// Disposing the result without CommitTransaction rolls back.
		/// </summary>
		Scope BeginTransaction();

		void CommitTransaction();

		int ExecuteNonQuery(string text, params object[] parameterNamesAndValues);

		IDataReader ExecuteReader(string text, params object[] parameterNamesAndValues);

		/// <summary>
		/// The first column of the first row, or default(T) when there is no row or it is NULL.
		/// </summary>
		T ExecuteScalar<T>(string text, params object[] parameterNamesAndValues);
	}

	public interface IConnectorProvider : IDisposable
	{
		IConnector CreateConnector();
	}

	public interface IConnectorProviderFactory
	{
		string BasePath { get; }

		IConnectorProvider GetProviderForPath(string relativePath, Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt);
	}

	/// <summary>
	/// The callbacks that open, check, build and test a database file.
	/// </summary>
	public sealed class LocalFileDatabaseSettings
	{
		public LocalFileDatabaseSettings(Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt = null)
		{
			CreateConnection = createConnection;
			ValidateDatabase = validateDatabase;
			CreateDatabase = createDatabase;
			IsDatabaseCorrupt = isDatabaseCorrupt;
		}

		public Func<string, IDbConnection> CreateConnection { get; private set; }
		public Func<IConnector, bool> ValidateDatabase { get; private set; }
		public Action<IConnector> CreateDatabase { get; private set; }
		public Func<string, bool> IsDatabaseCorrupt { get; private set; }
	}

	/// <summary>
	/// The database's schema version cannot be brought to the one the code needs.
	/// </summary>
	public sealed class DatabaseVersionException : Exception
	{
		public DatabaseVersionException(string message)
			: base(message)
		{
		}
	}

	public static class LocalFileDatabaseUtility
	{
		/// <summary>
		/// Brings an open database to schemaVersion: each step runs upgradeDatabase(connector,
		/// version) in a transaction and must raise the version read back. Returns true when the
		/// database is at schemaVersion; throws DatabaseVersionException for a newer version, a step
		/// that returns false, or a step that does not raise the version.
		/// </summary>
		public static bool UpgradeDatabase(IConnector connector, int schemaVersion, Func<IConnector, int> getSchemaVersion, Func<IConnector, int, bool> upgradeDatabase)
		{
			int version = getSchemaVersion(connector);
			while (version != schemaVersion)
			{
				if (version > schemaVersion)
					throw new DatabaseVersionException(StringUtility.FormatInvariant("Database version {0} is newer than {1}.", version, schemaVersion));

				using (connector.BeginTransaction())
				{
					if (!upgradeDatabase(connector, version))
						throw new DatabaseVersionException(StringUtility.FormatInvariant("Database version {0} cannot be upgraded to {1}.", version, schemaVersion));
					connector.CommitTransaction();
				}

				int newVersion = getSchemaVersion(connector);
				if (newVersion <= version)
					throw new DatabaseVersionException(StringUtility.FormatInvariant("Upgrading database version {0} left version {1}.", version, newVersion));
				version = newVersion;
			}
			return true;
		}
	}

	/// <summary>
	/// A database that lives in memory for the life of this object: one connection (made from the
	/// path ":memory:") stays open and every connector shares it. createDatabase runs once, at
	/// construction.
	/// </summary>
	public sealed class InMemoryDatabase : IConnectorProvider
	{
		public InMemoryDatabase(Func<string, IDbConnection> createConnection, Action<IConnector> createDatabase)
		{
			m_connection = createConnection(":memory:");
			m_connection.Open();
			using (var connector = CreateConnector())
				createDatabase(connector);
		}

		public IConnector CreateConnector()
		{
			return new DbConnector(m_connection);
		}

		public void Dispose()
		{
			m_connection.Dispose();
		}

		private readonly IDbConnection m_connection;
	}

	/// <summary>
	/// IConnector over an ADO.NET connection that it does not own.
	/// </summary>
	internal sealed class DbConnector : IConnector
	{
		public DbConnector(IDbConnection connection)
		{
			m_connection = connection;
		}

		public Scope OpenConnection()
		{
			if (m_connection.State == ConnectionState.Open)
				return Scope.Create(() => { });
			m_connection.Open();
			return Scope.Create(m_connection.Close);
		}

		public Scope BeginTransaction()
		{
			if (m_transaction != null)
				throw new NotSupportedException();
			m_transaction = m_connection.BeginTransaction();
			return Scope.Create(() =>
			{
				if (m_transaction != null)
				{
					m_transaction.Rollback();
					DisposableUtility.Dispose(ref m_transaction);
				}
			});
		}

		public void CommitTransaction()
		{
			m_transaction.Commit();
			DisposableUtility.Dispose(ref m_transaction);
		}

		public int ExecuteNonQuery(string text, params object[] parameterNamesAndValues)
		{
			using (var command = CreateCommand(text, parameterNamesAndValues))
				return command.ExecuteNonQuery();
		}

		public IDataReader ExecuteReader(string text, params object[] parameterNamesAndValues)
		{
			return CreateCommand(text, parameterNamesAndValues).ExecuteReader();
		}

		public T ExecuteScalar<T>(string text, params object[] parameterNamesAndValues)
		{
			object value;
			using (var command = CreateCommand(text, parameterNamesAndValues))
				value = command.ExecuteScalar();
			if (value == null || value is DBNull)
				return default(T);
			return (T) Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
		}

		public void Dispose()
		{
			DisposableUtility.Dispose(ref m_transaction);
		}

		private IDbCommand CreateCommand(string text, object[] parameterNamesAndValues)
		{
			var command = m_connection.CreateCommand();
			command.CommandText = text;
			command.Transaction = m_transaction;
			for (int i = 0; parameterNamesAndValues != null && i < parameterNamesAndValues.Length; i += 2)
			{
				var parameter = command.CreateParameter();
				var name = (string) parameterNamesAndValues[i];
				parameter.ParameterName = name[0] == '@' ? name : "@" + name;
				parameter.Value = parameterNamesAndValues[i + 1] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}

		private readonly IDbConnection m_connection;
		private IDbTransaction m_transaction;
	}
}
