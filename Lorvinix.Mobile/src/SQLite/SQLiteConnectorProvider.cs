/*
 * Prepares a SQLite database file during construction and afterwards creates connectors for that
 * path. An existing file is validated as it is. A missing file is built under a temporary
 * ".create" name, moved into place, and then validated the same way. A failed validation, or a
 * DbException during it, becomes InvalidOperationException. DatabaseVersionException is logged and
 * rethrown unchanged. Dispose has nothing to release because the provider keeps only the path.
 */
using Libronix.Utility.Data;
using Libronix.Utility.Logging;
using Lorvinix.Mobile.IO;
using System;
using System.Data.Common;

namespace Lorvinix.Mobile.SQLite
{
	public sealed class SQLiteConnectorProvider : IConnectorProvider
	{
		private static readonly Logger Log = LogManager.GetLogger(typeof(SQLiteConnectorProvider).Name);

		#region Constructors
		public SQLiteConnectorProvider(string path, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase)
		{
			m_path = path;

			var databaseExists = File.Exists(m_path);
			if(databaseExists)
				VerifyExistingDatabase(m_path, validateDatabase);
			else
				CreateDatabase(m_path, createDatabase, validateDatabase);
		}
		#endregion

		#region IConnectorProvider Members
		public IConnector CreateConnector()
		{
			return new SQLiteConnector(m_path);
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
		}
		#endregion

		#region Private Methods
		private void CreateDatabase(string path, Action<IConnector> createDatabase, Func<IConnector, bool> validateDatabase)
		{
			// create a temprorary database
			var tempPath = path + ".create";
			// Removes a temp file left by an earlier attempt; if that fails, a warning is logged
			// and creation carries on regardless.
			if(!File.TryDelete(tempPath))
				Log.Warn("Deleting file '{0}' failed.", tempPath);

			Log.Info("Creating temporary database at {0}", tempPath);
			// The connector is disposed before the move, so the temp file is no longer held open
			// when it is renamed.
			using (var connector = new SQLiteConnector(tempPath))
			{
				using (connector.OpenConnection())
					createDatabase(connector);
			}

			// move the new database to its final place
			Log.Info("Moving temp database to {0}", path);
			// The file appears at its final path only after createDatabase has finished. An
			// interrupted creation therefore leaves no partial database there, and the next
			// construction runs CreateDatabase again.
			File.Move(tempPath, path);

			// Results are ignored; these calls only sweep up the temp name and its journal file if
			// either remains.
			File.TryDelete(tempPath);
			File.TryDelete(tempPath + "-journal");

			// verify the new database for sanity
			VerifyExistingDatabase(path, validateDatabase);
		}

		private void VerifyExistingDatabase(string path, Func<IConnector, bool> validateDatabase)
		{
			using (var connector = new SQLiteConnector(path))
			{
				using (connector.OpenConnection())
				{
					try
					{
						// A false result throws InvalidOperationException from inside the try, and
						// because it is not a DbException it passes out unchanged.
						if (!validateDatabase(connector))
							throw new InvalidOperationException("Invalid database: " + path);
					}
					catch (DbException ex)
					{
						Log.Error("Error opening database at '{0}'.\n{1}", path, ex);
						throw new InvalidOperationException("Invalid database: " + path, ex);
					}
					catch (DatabaseVersionException ex)
					{
						Log.Error("Error opening database at '{0}'.\n{1}", path, ex);
						throw;
					}
				}
			}
		}
		#endregion

		#region Fields
		private readonly string m_path;
		#endregion
	}
}
