using Microsoft.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace FenteTro.DAO
{
    /// <summary>
    /// Extension helpers that read columns by name and return null or a default when the column is
    /// missing or holds DB null, instead of throwing.
    /// </summary>
    public static class DAOHelper
    {
        // CommandTimeout 명시적 지정
        public static DbCommand CreateCommand(this DbConnection connection)
        {
            DbCommand cmd = connection.CreateCommand();
            // 3600 seconds, so a command may run up to one hour before it times out.
            cmd.CommandTimeout = 3600;
            return cmd;
        }

        // CommandTimeout 명시적 지정
        public static DbCommand CreateCommand(this SqlConnection connection)
        {
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandTimeout = 3600;
            return cmd;
        }

        /// <summary>
        /// Turns a C# null into DBNull.Value, which ADO.NET requires when passing a null parameter
        /// value.
        /// </summary>
        public static object SetValue(this object value)
        {
            if (value == null) return DBNull.Value;
            else return value;
        }

        private static bool _IsDBNull(DbDataReader reader, string columnName)
        {
            int index = GetOrdinal(reader, columnName);
            // A column missing from the result set counts the same as a null value.
            if (index == -1)
            {
                return true;
            }
            return reader.IsDBNull(index);
        }
        /// <summary>
        /// Returns -1 instead of throwing when the reader has no column with this name.
        /// </summary>
        public static int GetOrdinal(this SqlDataReader reader, String fieldName)
        {
            int value = -1;
            try
            {
                value = reader.GetOrdinal(fieldName);
            }
            catch (Exception)
            {
            }
            return value;
        }

        public static int GetOrdinal(this DbDataReader reader, String fieldName)
        {
            int value = -1;
            try
            {
                value = reader.GetOrdinal(fieldName);
            }
            catch (Exception)
            {
            }
            return value;
        }

        public static object ToVarChar(this string value)
        {
            if (value == null) return DBNull.Value;
            return value;
        }

        public static DbParameter ToNullable(this DbParameter param)
        {
            param.IsNullable = true;
            return param;
        }

        public static bool IsDBNull(this DbDataReader reader, string columnName)
        {
            return _IsDBNull(reader, columnName);
        }

        /// <summary>
        /// Returns the column index only when the column exists and its value is not null;
        /// otherwise null.
        /// </summary>
        private static int? _CheckValue(DbDataReader reader, string columnName)
        {
            int index = GetOrdinal(reader, columnName);
            if (index == -1 || reader.IsDBNull(index))
            {
                return null;
            }
            return index;
        }

        public static object? GetValue(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return null;
            return reader.GetValue(index.Value);
        }

        public static string? GetString(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return null;
            return reader.GetString(index.Value);
        }

        public static float? GetFloat(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return null;
            return reader.GetFloat(index.Value);
        }

        public static decimal? GetDecimal(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return null;
            return reader.GetDecimal(index.Value);
        }

        public static double? GetDouble(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return null;
            return reader.GetDouble(index.Value);
        }

        public static int? GetInt(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return null;
            return reader.GetInt32(index.Value);
        }
        /// <summary>
        /// Unlike GetInt, a missing or null column gives 0, so a stored 0 and a missing value look
        /// the same.
        /// </summary>
        public static int GetInt32(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return 0;
            return reader.GetInt32(index.Value);
        }

        /// <summary>
        /// A missing or null column gives DateTime.MinValue rather than null.
        /// </summary>
        public static DateTime GetDateTime(this DbDataReader reader, string columnName)
        {
            int? index = _CheckValue(reader, columnName);
            if (index == null) return DateTime.MinValue;
            return reader.GetDateTime(index.Value);
        }

    }
}
