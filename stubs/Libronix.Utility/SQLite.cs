// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// SQLite helpers, handed on to Microsoft.Data.Sqlite.
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Libronix.Utility.SQLite
{
	public static class SQLiteUtility
	{
		/// <summary>
		/// An unopened connection to the database file at path (":memory:" for a private in-memory
		/// database). Not pooled, so closing it releases the file.
		/// </summary>
		public static IDbConnection CreateDefaultConnection(string path)
		{
			return new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
		}

		/// <summary>
		/// True if the file exists but cannot be opened as a database or fails SQLite's quick
		/// check; a missing file is not corrupt.
		/// </summary>
		public static bool IsDatabaseCorrupt(string path)
		{
			if (!File.Exists(path))
				return false;
			try
			{
				using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
				{
					connection.Open();
					using (var command = connection.CreateCommand())
					{
						command.CommandText = "pragma quick_check";
						return (command.ExecuteScalar() as string) != "ok";
					}
				}
			}
			catch (SqliteException)
			{
				return true;
			}
		}
	}
}
