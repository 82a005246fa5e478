/*
 * Presents a sequence of prepared SQLite statements as an IDataReader, with one result set per
 * statement. The constructor takes an enumerator over the statements, moves to the first one and
 * binds the parameter list to it. Read steps the current statement one row at a time. NextResult
 * disposes that statement and moves on, binding parameters again. Every column getter reads the
 * current row of the current statement through raw sqlite3 calls. IsClosed depends only on m_db,
 * which Close clears.
 */
using SQLitePCL;
using System;
using System.Collections.Generic;
using System.Data;

namespace Lorvinix.Mobile.SQLite
{
	public sealed class SQLiteDataReader : IDataReader
	{
		public void Close()
		{
			m_db = null;
			// Close disposes only the current statement; statements not yet reached by the
			// enumerator are not disposed here. A second Close, such as Dispose after Close,
			// finds m_statements already null and does nothing more.
			m_statements?.Current.Dispose();
			m_statements = null;
			m_parameterNamesAndValues = null;
		}

		public int Depth { get { throw new NotImplementedException(); } }

		public DataTable GetSchemaTable()
		{
			throw new NotImplementedException();
		}

		public bool IsClosed { get { return m_db == null; } }

		#region IDataReader Members

		public bool NextResult()
		{
			// The finished statement is disposed before the enumerator advances, so at most the
			// current statement is live.
			m_statements.Current.Dispose();
			return MoveNextStatement();
		}

		public bool Read()
		{
			// Each call advances one row. SQLITE_ROW makes the getters read that row, and
			// SQLITE_DONE ends the result set. Any other code throws with the connection's error
			// message and the result code.
			var result = raw.sqlite3_step(m_statements.Current);
			switch (result)
			{
			case raw.SQLITE_ROW:
				return true;
			case raw.SQLITE_DONE:
				return false;
			default:
				throw new SQLiteConnectorException(raw.sqlite3_errmsg(m_db).utf8_to_string(), result);
			}
		}

		public int RecordsAffected
		{
			get { throw new NotImplementedException(); }
		}

		#endregion

		#region IDataRecord Members

		public bool GetBoolean(int i)
		{
			// The column is read as a 32-bit integer; 0 gives false and any other value gives
			// true.
			return Convert.ToBoolean(raw.sqlite3_column_int(m_statements.Current, i));
		}

		public byte GetByte(int i)
		{
			// Convert.ToByte throws OverflowException for values outside 0 to 255.
			return Convert.ToByte(raw.sqlite3_column_int(m_statements.Current, i));
		}

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			// The whole blob is copied into a new array on every call, including calls that only
			// ask for the length.
			var blob = raw.sqlite3_column_blob(m_statements.Current, i).ToArray();
			// A null buffer asks for the field's length; otherwise up to length bytes starting at
			// fieldOffset are copied, fewer where the blob ends first, and their count returned.
			if (buffer == null)
				return blob.Length;
			// Example: a 10-byte blob with fieldOffset 4 and length 8 gives Math.Min(8, 6) = 6, so
			// 6 bytes are copied and 6 is returned.
			length = Math.Min(length, blob.Length - (int) fieldOffset);
			Array.Copy(blob, (int) fieldOffset, buffer, bufferoffset, length);
			return length;
		}

		public char GetChar(int i)
		{
			throw new NotImplementedException();
		}

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}

		public IDataReader GetData(int i)
		{
			throw new NotImplementedException();
		}

		public string GetDataTypeName(int i)
		{
			throw new NotImplementedException();
		}

		public DateTime GetDateTime(int i)
		{
			throw new NotImplementedException();
		}

		public decimal GetDecimal(int i)
		{
			throw new NotImplementedException();
		}

		public double GetDouble(int i)
		{
			return raw.sqlite3_column_double(m_statements.Current, i);
		}

		public Type GetFieldType(int i)
		{
			throw new NotImplementedException();
		}

		public float GetFloat(int i)
		{
			// The stored double is narrowed to float, so precision beyond float's range of digits
			// is lost.
			return Convert.ToSingle(raw.sqlite3_column_double(m_statements.Current, i));
		}

		public Guid GetGuid(int i)
		{
			throw new NotImplementedException();
		}

		public short GetInt16(int i)
		{
			// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767.
			return Convert.ToInt16(raw.sqlite3_column_int(m_statements.Current, i));
		}

		public int GetInt32(int i)
		{
			return raw.sqlite3_column_int(m_statements.Current, i);
		}

		public long GetInt64(int i)
		{
			return raw.sqlite3_column_int64(m_statements.Current, i);
		}

		public string GetName(int i)
		{
			return raw.sqlite3_column_name(m_statements.Current, i).utf8_to_string();
		}

		public int GetOrdinal(string name)
		{
			// Column names are compared by exact, case-sensitive equality, and the first match
			// wins when names repeat.
			var count = raw.sqlite3_column_count(m_statements.Current);
			for (int i = 0; i < count; i++)
			{
				if (GetName(i) == name)
					return i;
			}

			throw new IndexOutOfRangeException();
		}

		public string GetString(int i)
		{
			return raw.sqlite3_column_text(m_statements.Current, i).utf8_to_string();
		}

		public object GetValue(int i)
		{
			// The type is taken from the value in the current row, so it can differ between rows
			// of one column. SQL NULL comes back as null, not DBNull.Value.
			var type = raw.sqlite3_column_type(m_statements.Current, i);
			if (type == raw.SQLITE_NULL)
				return null;

			Type t;
			switch (type)
			{
			case raw.SQLITE_INTEGER:
				t = typeof (long);
				break;
			case raw.SQLITE_FLOAT:
				t = typeof (double);
				break;
			case raw.SQLITE_TEXT:
				t = typeof (string);
				break;
			case raw.SQLITE_BLOB:
				t = typeof (byte[]);
				break;
			default:
				// A storage class not listed above passes a null type on to GetColumn.
				t = null;
				break;
			}
			return SQLiteConnectorUtility.GetColumn(m_statements.Current, i, t);
		}

		public int GetValues(object[] values)
		{
			throw new NotImplementedException();
		}

		public bool IsDBNull(int i)
		{
			return raw.sqlite3_column_type(m_statements.Current, i) == raw.SQLITE_NULL;
		}

		public int FieldCount { get { return raw.sqlite3_column_count(m_statements.Current); } }

		public object this[string index] { get { return GetValue(GetOrdinal(index)); } }

		public object this[int index] { get { return GetValue(index); } }

		public void Dispose()
		{
			Close();
		}

		#endregion

		#region Internal Methods
		internal SQLiteDataReader(sqlite3 db, IEnumerable<sqlite3_stmt> stmts, object[] parameterNamesAndValues)
		{
			m_db = db;
			m_statements = stmts.GetEnumerator();
			m_parameterNamesAndValues = parameterNamesAndValues;
			// Moving to the first statement here lets Read be called straight away without a
			// NextResult first.
			MoveNextStatement();
		}

		// Each statement gets the full parameter list bound, as ExecuteNonQuery does.
		private bool MoveNextStatement()
		{
			if (!m_statements.MoveNext())
				return false;
			if (m_parameterNamesAndValues != null)
				SQLiteConnectorUtility.BindParameters(m_db, m_statements.Current, m_parameterNamesAndValues);
			return true;
		}
		#endregion

		#region Fields
		private sqlite3 m_db;
		/// <summary>
		/// Current is the statement whose result set is being read.
		/// </summary>
		private IEnumerator<sqlite3_stmt> m_statements;
		/// <summary>
		/// Kept so that each later statement can be bound when NextResult reaches it.
		/// </summary>
		private object[] m_parameterNamesAndValues;
		#endregion
	}
}
