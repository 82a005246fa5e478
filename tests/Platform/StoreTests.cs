/*
 * Tests of the key-value settings store and the SQLite connector, on database files under the
 * temporary Documents folder or in memory. The settings tests write through UserSettings or
 * KeyValueSettings, then reopen the store or read the file directly with Query and check the
 * values, the change notifications and the schema upgrades. The connector tests build a connector
 * through the Connector helper, whose setup callback creates table T, open a connection, and run
 * non-queries, scalars, transactions and readers. Each test uses its own folder or database name,
 * so rows and files from one test never reach another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Libronix.Utility.Data;
using Lorvinix.Mobile;
using Lorvinix.Mobile.SQLite;
using Microsoft.Data.Sqlite;
using Xunit;
using static BibleScreen.Tests.Platform.PlatformHost;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// L1 settings store and L2 SQLite connector, on files under the temporary HOME.
	/// </summary>
	[Collection("Mvx")]
	public sealed class StoreTests
	{
		[Fact]
		public void SettingsKeepEachKindOfValueInTheirFileAndTellListeners()
		{
			Begin();
			var factory = UserFiles("keep");
			var settings = new UserSettings(factory);
			var seen = new List<string>();
			// The handler reads the value at the time of the notice, so a deleted key is recorded
			// as "Name=".
			settings.ValueChanged += (sender, e) => seen.Add(e.Value + "=" + settings.GetStringValue(e.Value));

			settings.SetStringValue("Name", "John");
			settings.SetBoolValue("Muted", true);
			settings.SetIntValue("Count", -12);
			// Objects are stored as JSON, as the recorded "Screen={\"Width\":1080}" shows.
			settings.SetValue("Screen", new Screen { Width = 1080 });
			settings.DeleteValue("Name");

			// A new store over the same folder must see every write except the deleted key.
			var reopened = new UserSettings(UserFiles("keep"));
			Assert.Null(reopened.GetStringValue("Name"));
			Assert.True(reopened.GetBoolValue("Muted"));
			Assert.Equal(-12, reopened.GetIntValue("Count"));
			Assert.Equal(1080, reopened.GetValue<Screen>("Screen").Width);
			Assert.Equal(new[] { "Name=John", "Muted=true", "Count=-12", "Screen={\"Width\":1080}", "Name=" }, seen);
			// BasePath is relative, while the file itself lies under Documents.
			Assert.Equal(Path.Combine("User", "keep"), factory.BasePath);
			Assert.True(File.Exists(Path.Combine(Documents, "User", "keep", "UserSettings.db")));
		}

		[Fact]
		public void StoredTextReadsStrictlyAndDefaultsOnlyWhenAbsentOrUnreadable()
		{
			Begin();
			// The in-memory factory is not shared: a second in-memory store does not see these
			// values.
			var settings = new UserSettings(ConnectorProviderFactory.CreateInMemoryDatabaseFactory());
			settings.SetStringValue("Flag", "True");
			settings.SetStringValue("Number", "12x");
			// A null int is stored as no value, so reads of "Empty" fall back to the default.
			settings.SetIntValue("Empty", null);
			settings.SetStringValue("Screen", "{\"Width\":5,\"Depth\":3}");

			// Capitalized "True" does not read as true, and the default of true is not used for it
			// either.
			Assert.False(settings.GetBoolValue("Flag", true));
			Assert.True(settings.GetBoolValue("Empty", true));
			// "12x" does not parse as an int, so the default of 7 comes back.
			Assert.Equal(7, settings.GetIntValue("Number", 7));
			Assert.Equal(7, settings.GetIntValue("Empty", 7));
			// The extra "Depth" property is ignored when the JSON is read into Screen.
			Assert.Equal(5, settings.GetValue<Screen>("Screen").Width);
			Assert.Null(settings.GetValue<Screen>("Missing"));
			Assert.Null(new UserSettings(ConnectorProviderFactory.CreateInMemoryDatabaseFactory()).GetStringValue("Flag"));
		}

		[Theory]
		[InlineData("UserSettings")]
		[InlineData("Settings")]
		public void VersionOneDatabaseIsUpgradedKeepingItsValues(string name)
		{
			Begin();
			// Builds a version-1 file whose single table is named after the store and already
			// holds Muted=true.
			var path = CreateFile("v1-" + name, name + ".db", $"create table {name} (Name text primary key, Value text); insert into {name} values ('Muted', 'true');");

			var settings = new KeyValueSettings(UserFiles("v1-" + name), name);
			settings.SetStringValue("Added", "1");

			Assert.True(settings.GetBoolValue("Muted"));
			// After the upgrade, Info records version 2 and Settings holds both the old and the
			// new row.
			Assert.Equal(2L, Query(path, "select Version from Info"));
			Assert.Equal(2L, Query(path, "select count(*) from Settings"));
		}

		[Fact]
		public void DatabaseThatCannotBeUpgradedIsMovedAsideAndRebuilt()
		{
			Begin();
			// This file has no settings table, only an unrelated table with one row.
			var path = CreateFile("foreign", "UserSettings.db", "create table Other (Id int); insert into Other values (1);");

			var settings = new UserSettings(UserFiles("foreign"));
			settings.SetStringValue("Name", "x");

			Assert.Equal("x", settings.GetStringValue("Name"));
			// The old file is kept beside the new one under a .notupgraded name, with its row
			// intact.
			var moved = Assert.Single(Directory.GetFiles(Path.GetDirectoryName(path), "UserSettings.db-*.notupgraded"));
			Assert.Equal(1L, Query(moved, "select count(*) from Other"));

			// A relative name is in the app's folder when it is deleted, as when it is moved or looked for.
			var relative = Path.Combine("User", "foreign", Path.GetFileName(moved));
			Assert.True(Lorvinix.Mobile.IO.File.Exists(relative));
			Assert.True(Lorvinix.Mobile.IO.File.TryDelete(relative));
			// The relative delete removed the absolute file.
			Assert.False(File.Exists(moved));
		}

		[Fact]
		public void ConnectorWritesWithParametersAndReadsTheRowsBack()
		{
			Begin();
			var rows = new List<string>();
			using (var connector = Connector("rows"))
			using (connector.OpenConnection())
			{
				// Parameter names are accepted with or without "@", and a byte array is bound as a
				// blob.
				Assert.Equal(1, connector.ExecuteNonQuery("insert into T (Name, Score, Data) values (@Name, @Score, @Data)", "Name", "a", "@Score", 1.5, "Data", new byte[] { 1, 2 }));
				// Both statements run with the same bindings, so the result counts 2 rows.
				Assert.Equal(2, connector.ExecuteNonQuery("insert into T (Name) values (@Name); insert into T (Name, Score) values (@Name, @Score);", "Name", "b", "Score", 2.5));
				Assert.Equal(3L, connector.ExecuteScalar<long>("select count(*) from T"));
				using (var reader = connector.ExecuteReader("select Id, Name, Score, Data from T order by Id"))
				{
					while (reader.Read())
						rows.Add(FormattableString.Invariant($"{reader.GetInt64(0)} {reader.GetString(reader.GetOrdinal("Name"))} {(reader.IsDBNull(2) ? "-" : reader.GetDouble(2).ToString())} {(reader.IsDBNull(3) ? "-" : string.Join(",", (byte[]) reader["Data"]))}"));
				}
			}

			// Row 2 has neither Score nor Data, so both print as "-".
			Assert.Equal(new[] { "1 a 1.5 1,2", "2 b - -", "3 b 2.5 -" }, rows);
		}

		[Fact]
		public void ScalarsReadBackEachBoundTypeFromTheFirstStatementOnly()
		{
			Begin();
			using (var connector = Connector("scalars"))
			using (connector.OpenConnection())
			{
				Assert.Equal("é", connector.ExecuteScalar<string>("select @V", "V", "é"));
				Assert.Equal(-7, connector.ExecuteScalar<int>("select @V", "V", -7));
				Assert.True(connector.ExecuteScalar<bool>("select @V", "V", true));
				Assert.Equal(long.MaxValue, connector.ExecuteScalar<long>("select @V", "V", long.MaxValue));
				// A float parameter is read back as a double; 0.25 is exact in both types.
				Assert.Equal(0.25, connector.ExecuteScalar<double>("select @V", "V", 0.25f));
				Assert.Equal(new byte[] { 0, 255 }, connector.ExecuteScalar<byte[]>("select @V", "V", new byte[] { 0, 255 }));
				Assert.Null(connector.ExecuteScalar<int?>("select @V", "V", null));
				// An unused parameter B is allowed; @A is 3, so the result is 4.
				Assert.Equal(4, connector.ExecuteScalar<int?>("select @A + 1", "B", 9, "A", 3));
				// A query over an empty table gives null.
				Assert.Null(connector.ExecuteScalar<string>("select Name from T"));
				// Only the first statement runs, so the insert never happens and the count below
				// is 0.
				Assert.Equal(1, connector.ExecuteScalar<int>("select 1; insert into T (Name) values ('x')"));
				Assert.Equal(0, connector.ExecuteScalar<int>("select count(*) from T"));
			}
		}

		[Fact]
		public void TransactionsCommitOrRollBackAndDoNotNestAndFailuresChangeNothing()
		{
			Begin();
			using (var connector = Connector("transactions"))
			using (connector.OpenConnection())
			{
				// Disposing without a commit rolls back 'dropped', and a second BeginTransaction
				// while one is open throws.
				using (connector.BeginTransaction())
				{
					connector.ExecuteNonQuery("insert into T (Name) values ('dropped')");
					Assert.Throws<NotSupportedException>(() => connector.BeginTransaction());
				}
				using (connector.BeginTransaction())
				{
					connector.ExecuteNonQuery("insert into T (Name) values ('kept')");
					connector.CommitTransaction();
				}
				// A decimal parameter is not a supported binding type.
				Assert.Throws<NotSupportedException>(() => connector.ExecuteNonQuery("insert into T (Score) values (@V)", "V", 1.5m));
				// SQLite errors come back wrapped in SQLiteConnectorException, with SQLite's
				// message kept.
				Assert.Contains("no such table", Assert.Throws<SQLiteConnectorException>(() => connector.ExecuteNonQuery("insert into Missing values (1)")).Message);
			}

			// A new connector on the same file sees only committed data; group_concat joins the
			// non-null names, and only "kept" must be there.
			using (var connector = Connector("transactions"))
			using (connector.OpenConnection())
				Assert.Equal("kept", connector.ExecuteScalar<string>("select group_concat(Name) from T"));
		}

		[Fact]
		public void ReaderTypesValuesByStorageClassAndMovesToTheNextStatement()
		{
			Begin();
			using (var connector = Connector("reader"))
			using (connector.OpenConnection())
			using (var reader = connector.ExecuteReader("select 1 as A, 2.5 as B, 'x' as C, x'0102' as D, null as E; select 'second'"))
			{
				Assert.True(reader.Read());
				Assert.Equal(5, reader.FieldCount);
				// Values are typed by storage class: an integer as long, a real as double, text as
				// string, a blob as byte[], and SQL null as null.
				Assert.Equal(new object[] { 1L, 2.5, "x", new byte[] { 1, 2 }, null }, Enumerable.Range(0, 5).Select(reader.GetValue));
				Assert.Equal(2.5, reader["B"]);
				// A null buffer gives the blob's length; a range past its end gives the bytes there are.
				Assert.Equal(2, reader.GetBytes(3, 0, null, 0, 0));
				var bytes = new byte[4];
				// A read from offset 1 asking for 4 bytes copies the single byte left.
				Assert.Equal(1, reader.GetBytes(3, 1, bytes, 0, 4));
				Assert.Equal(2, bytes[0]);
				// GetOrdinal matches names case-sensitively, so "b" does not find column B.
				Assert.Throws<IndexOutOfRangeException>(() => reader.GetOrdinal("b"));
				Assert.False(reader.Read());
				// NextResult moves on to the second statement.
				Assert.True(reader.NextResult());
				Assert.True(reader.Read());
				Assert.Equal("second", reader.GetString(0));
				Assert.False(reader.NextResult());
				reader.Close();
			}
		}

		[Fact]
		public void ReaderBindsItsParameters()
		{
			Begin();
			using (var connector = Connector("reader-parameters"))
			using (connector.OpenConnection())
			{
				connector.ExecuteNonQuery("insert into T (Name) values ('a'), ('b')");
				// Ids are assigned in insert order, so Id 2 is 'b'.
				using (var reader = connector.ExecuteReader("select Name from T where Id = @Id", "Id", 2))
				{
					Assert.True(reader.Read());
					Assert.Equal("b", reader.GetString(0));
				}
			}
		}

		public sealed class Screen
		{
			public int Width { get; set; }
		}

		/// <summary>
		/// Table T's integer primary key gives Ids 1, 2, 3 in insert order, as the row tests
		/// expect.
		/// </summary>
		static IConnector Connector(string name) => SQLiteConnectorProviderFactory.CreateLocalStorageDatabaseFactory("Sql")
			.GetProviderForPath(name + ".db", null, x => true, x => x.ExecuteNonQuery("create table T (Id integer primary key, Name text, Score real, Data blob)"), null)
			.CreateConnector();

		/// <summary>
		/// Seeds a raw SQLite file at the spot where UserFiles(folder) stores are later opened.
		/// </summary>
		static string CreateFile(string folder, string file, string sql)
		{
			var path = Path.Combine(Directory.CreateDirectory(Path.Combine(Documents, "User", folder)).FullName, file);
			Query(path, sql);
			return path;
		}

		static object Query(string path, string sql)
		{
			// With pooling off, the file is closed on dispose and not held open while the store
			// moves or reopens it.
			using (var connection = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
			using (var command = connection.CreateCommand())
			{
				connection.Open();
				command.CommandText = sql;
				return command.ExecuteScalar();
			}
		}
	}
}
