/*
 * Converts between .NET values and SQLite values for SQLiteConnector: it binds parameter values to
 * a prepared statement, and it reads typed values back from a result column.
 */
using System;
using SQLitePCL;

namespace Lorvinix.Mobile.SQLite
{
	internal static class SQLiteConnectorUtility
	{
		internal static void BindParameters(sqlite3 db, sqlite3_stmt stmt, object[] parameterNamesAndValues)
		{
			for (int i = 0; i < parameterNamesAndValues.Length; i += 2)
			{
				string parameterName = (string) parameterNamesAndValues[i];
				if (parameterName[0] != '@')
					parameterName = "@" + parameterName;
				int index = raw.sqlite3_bind_parameter_index(stmt, parameterName);
				if (index == 0)
					continue;

				object value = parameterNamesAndValues[i + 1];
				int rc;
				if (value == null)
				{
					rc = raw.sqlite3_bind_null(stmt, index);
				}
				else
				{
					Type valueType = value.GetType();
					valueType = Nullable.GetUnderlyingType(valueType) ?? valueType;

					if (valueType == typeof(string))
					{
						rc = raw.sqlite3_bind_text(stmt, index, (string) value);
					}
					else if (valueType == typeof(int) || valueType == typeof(bool) || valueType == typeof(byte) ||
							 valueType == typeof(ushort) || valueType == typeof(uint) || valueType == typeof(sbyte))
					{
						rc = raw.sqlite3_bind_int(stmt, index, Convert.ToInt32(value));
					}
					else if (valueType == typeof(long) || valueType == typeof(ulong))
					{
						// A ulong above long.MaxValue makes Convert.ToInt64 throw
						// OverflowException.
						rc = raw.sqlite3_bind_int64(stmt, index, Convert.ToInt64(value));
					}
					else if (valueType == typeof(float) || valueType == typeof(double))
					{
						rc = raw.sqlite3_bind_double(stmt, index, Convert.ToDouble(value));
					}
					else if (valueType == typeof(byte[]))
					{
						rc = raw.sqlite3_bind_blob(stmt, index, (byte[]) value);
					}
					else
					{
						// Any other type, such as decimal or DateTime, is rejected.
						throw new NotSupportedException();
					}
				}

				if (rc != raw.SQLITE_OK)
				{
					string message = raw.sqlite3_errmsg(db).utf8_to_string();
					throw new SQLiteConnectorException(message, rc);
				}
			}
		}

		/// <summary>
		/// Reads the column as the matching SQLite storage type and then converts it to t,
		/// unwrapping nullable types first, so int? reads as int. A stored 7 requested as byte
		/// returns 7, while 300 requested as byte makes Convert.ChangeType throw OverflowException;
		/// a nonzero integer requested as bool returns true.
		/// </summary>
		internal static object GetColumn(sqlite3_stmt stmt, int index, Type t)
		{
			if (t == typeof(string))
			{
				return raw.sqlite3_column_text(stmt, index).utf8_to_string();
			}
			else if (t == typeof(byte[]))
			{
				return raw.sqlite3_column_blob(stmt, index).ToArray();
			}
			else
			{
				t = Nullable.GetUnderlyingType(t) ?? t;
				if (t == typeof(int) || t == typeof(bool) || t == typeof(byte) ||
					t == typeof(ushort) || t == typeof(uint) || t == typeof(sbyte))
				{
					return Convert.ChangeType(raw.sqlite3_column_int(stmt, index), t);
				}
				else if (t == typeof(float) || t == typeof(double))
				{
					return Convert.ChangeType(raw.sqlite3_column_double(stmt, index), t);
				}
				else if (t == typeof(long) || t == typeof(ulong))
				{
					return Convert.ChangeType(raw.sqlite3_column_int64(stmt, index), t);
				}
				else
				{
					throw new NotSupportedException();
				}
			}
		}
	}
}
