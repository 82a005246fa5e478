/*
 * Runs SQL against a single SQLite database file through the raw SQLitePCL API, behind the
 * IConnector interface. Callers first take a scope from OpenConnection, which lazily opens and
 * reference-counts the shared handle in m_db; every other member uses that handle. Multi-statement
 * SQL text is split by PrepareStatement, and values move in and out through
 * SQLiteConnectorUtility. The factory roots database paths under the platform's application
 * support directory, and failures surface as SQLiteConnectorException carrying the SQLite result
 * code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Libronix.Utility;
using Libronix.Utility.Data;
using SQLitePCL;

namespace Lorvinix.Mobile.SQLite
{
	public sealed class SQLiteConnector : IConnector
	{
		/// <summary>
		/// Creates the file's parent directory up front so that sqlite3_open can create the
		/// database file; no handle is opened until OpenConnection.
		/// </summary>
		internal SQLiteConnector(string path)
		{
			m_path = path;

			Lorvinix.Mobile.IO.Directory.CreateDirectory(Path.GetDirectoryName(path));
		}

		public IDbConnection Connection
		{
			get { throw new NotImplementedException(); }
		}

		public IDbTransaction Transaction
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Only the first call opens the file; each call adds one to the count, and disposing its
		/// scope subtracts one. Two opens followed by one dispose leave the handle open, and the
		/// second dispose closes it.
		/// </summary>
		public Scope OpenConnection()
		{
			if (m_db == null)
			{
				var rc = raw.sqlite3_open(m_path, out m_db);
				try
				{
					VerifyOk(rc);
				}
				catch
				{
					// A handle that failed to open is closed, so the next call opens the file again.
					DisposableUtility.Dispose(ref m_db);
					throw;
				}
			}

			m_openRefCount++;
			return Scope.Create(() =>
			{
				if (--m_openRefCount == 0)
					DisposableUtility.Dispose(ref m_db);
			});
		}

		/// <summary>
		/// Only one transaction can be active at a time. The returned scope rolls back on dispose
		/// unless CommitTransaction has already cleared m_inTransaction, so the expected order is
		/// begin, work, commit, then dispose the scope.
		/// </summary>
		public Scope BeginTransaction()
		{
			if (m_inTransaction)
				throw new NotSupportedException();

			// I read somewhere once that SQLite's nested transaction support is suspect...

			var rc = raw.sqlite3_exec(m_db, "begin transaction");
			VerifyOk(rc);
			m_inTransaction = true;
			return Scope.Create(() =>
			{
				// make sure we clear this flag when we rollback
				if (m_inTransaction)
				{
					m_inTransaction = false;
					VerifyOk(raw.sqlite3_exec(m_db, "rollback transaction"));
				}
			});
		}

		public Scope BeginTransaction(IsolationLevel isolationLevel)
		{
			throw new NotImplementedException();
		}

		public void CommitTransaction()
		{
			var rc = raw.sqlite3_exec(m_db, "commit transaction");

			VerifyOk(rc);
			// Clearing the flag makes the pending transaction scope skip its rollback.
			m_inTransaction = false;
		}

		public IDbCommand CreateCommand(string text, params object[] parameterNamesAndValues)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Without parameters, sqlite3_exec runs every statement in the text, and sqlite3_changes
		/// reports the rows of the most recently completed statement. With parameters, each
		/// statement is bound with the same list and counted separately; for example, updates
		/// touching 2 and 3 rows return 5.
		/// </summary>
		public int ExecuteNonQuery(string text, params object[] parameterNamesAndValues)
		{
			if (parameterNamesAndValues.IsNullOrEmpty())
			{
				// slightly faster path if we don't need parameters

				var rc = raw.sqlite3_exec(m_db, text);
				VerifyOk(rc);
				return raw.sqlite3_changes(m_db);
			}

			int rows = 0;

			foreach (var stmt in PrepareStatement(text))
			{
				using (stmt)
				{
					SQLiteConnectorUtility.BindParameters(m_db, stmt, parameterNamesAndValues);
					int rc;
					// Any rows a statement produces are stepped past and discarded; any final code
					// other than DONE throws.
					do
					{
						rc = raw.sqlite3_step(stmt);
					} while (rc == raw.SQLITE_ROW);
					VerifyDone(rc);

					rows += raw.sqlite3_changes(m_db);
				}
			}

			return rows;
		}

		public IDataReader ExecuteReader(string text, params object[] parameterNamesAndValues)
		{
			// PrepareStatement is an iterator, so no statement is prepared here; the reader
			// receives the unprepared sequence.
			return new SQLiteDataReader(m_db, PrepareStatement(text), parameterNamesAndValues);
		}

		/// <summary>
		/// Returns the first column of the first row produced by any statement, in order. Leaving
		/// the loop early stops the iterator, so later statements are never prepared. A NULL column
		/// or no rows at all yields default(T), for example 0 for int.
		/// </summary>
		public T ExecuteScalar<T>(string text, params object[] parameterNamesAndValues)
		{
			T result = default(T);

			foreach (var stmt in PrepareStatement(text))
			{
				using (stmt)
				{
					if (parameterNamesAndValues != null)
						SQLiteConnectorUtility.BindParameters(m_db, stmt, parameterNamesAndValues);
					var rc = raw.sqlite3_step(stmt);
					if (rc == raw.SQLITE_ROW)
					{
						if (raw.sqlite3_column_type(stmt, 0) == raw.SQLITE_NULL)
							break;

						result = (T) SQLiteConnectorUtility.GetColumn(stmt, 0, typeof(T));

						break;
					}
					else
					{
						VerifyDone(rc);
					}
				}
			}

			return result;
		}

		public void Dispose()
		{
			DisposableUtility.Dispose(ref m_db);
		}

		/// <summary>
		/// The message comes from the handle's most recent error.
		/// </summary>
		private void VerifyOk(int rc)
		{
			if (rc != raw.SQLITE_OK)
				throw new SQLiteConnectorException(raw.sqlite3_errmsg(m_db).utf8_to_string(), rc);
		}

		private void VerifyDone(int rc)
		{
			if (rc != raw.SQLITE_DONE)
				throw new SQLiteConnectorException(raw.sqlite3_errmsg(m_db).utf8_to_string(), rc);
		}

		/// <summary>
		/// sqlite3_prepare_v2 compiles only the first statement and returns the rest as the tail,
		/// which is fed back into the loop. For "A; B", it yields A, then B, then the empty tail
		/// ends the loop. The caller disposes each statement it receives.
		/// </summary>
		private IEnumerable<sqlite3_stmt> PrepareStatement(string text)
		{
			while (text != null)
			{
				text = text.Trim();
				// SQLitePCLRaw 2.x gives an empty tail, not null, after the last statement.
				if (text.Length == 0)
					yield break;
				int rc = raw.sqlite3_prepare_v2(this.m_db, text, out var stmt, out text);

				VerifyOk(rc);

				yield return stmt;
			}
		}

		private readonly string m_path;
		private sqlite3 m_db;
		/// <summary>
		/// Number of undisposed scopes returned by OpenConnection.
		/// </summary>
		private int m_openRefCount;
		private bool m_inTransaction;
	}

	/// <summary>
	/// The constructor is private, so instances come only from CreateLocalStorageDatabaseFactory.
	/// </summary>
	public sealed class SQLiteConnectorProviderFactory : IConnectorProviderFactory
	{
		private SQLiteConnectorProviderFactory(string basePath)
		{
			m_basePath = basePath;
		}

		public static SQLiteConnectorProviderFactory CreateLocalStorageDatabaseFactory(string path)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			return new SQLiteConnectorProviderFactory(Path.Combine(PlatformServices.Instance.ApplicationSupportPath, path));
		}

		public string BasePath
		{
			get { return m_basePath; }
		}

		public IConnectorProvider GetProviderForPath(string relativePath, Func<string, IDbConnection> createConnection, Func<IConnector, bool> validateDatabase, Action<IConnector> createDatabase, Func<string, bool> isDatabaseCorrupt)
		{
			// Each provider's database path is the base path combined with relativePath.
			return new SQLiteConnectorProvider(Path.Combine(m_basePath, relativePath), validateDatabase, createDatabase);
		}

		private readonly string m_basePath;
	}

	/// <summary>
	/// ErrorCode holds the SQLite result code from the failing call.
	/// </summary>
	public sealed class SQLiteConnectorException : System.Data.Common.DbException
	{
		public SQLiteConnectorException(string message, int errorCode) : base(message, errorCode)
		{
		}
	}
}
