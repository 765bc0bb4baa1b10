// Stand-in for SQL Server, written from this repository's callers only: the data reader over the
// rows a command answers (see StandInProvider.cs for the reading rules).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace Vellaza.SqlServerStandIn
{
    public sealed class StandInDataReader : DbDataReader
    {
        private readonly List<string> names = new List<string>();
        private readonly List<object[]> rows = new List<object[]>();
        // Names asked for through GetOrdinal that no row has; their ordinals follow FieldCount.
        private readonly List<string> unknown = new List<string>();
        private readonly int rowsAffected;
        private int current = -1;
        private bool closed;

        internal StandInDataReader(Result result)
        {
            foreach (Dictionary<string, object> row in result.Rows)
                names.AddRange(row.Keys.Where(key => !names.Contains(key, StringComparer.OrdinalIgnoreCase)).ToList());
            foreach (Dictionary<string, object> row in result.Rows)
                rows.Add(names.Select(name => row.TryGetValue(name, out object value) ? value : DBNull.Value).ToArray());
            rowsAffected = result.RowsAffected;
        }

        public override int FieldCount => names.Count;
        public override bool HasRows => rows.Count > 0;
        public override bool IsClosed => closed;
        public override int RecordsAffected => rowsAffected;
        public override int Depth => 0;

        public override bool Read() => ++current < rows.Count;
        /// <summary>
        /// Only one result set is read: NextResult always gives false, where SqlDataReader moves on
        /// to the next set when a batch returns several.
        /// </summary>
        public override bool NextResult() => false;
        public override void Close() => closed = true;
        public override string GetName(int ordinal) => names[ordinal];

        /// <summary>
        /// Unlike SqlDataReader, which throws IndexOutOfRangeException for a name it lacks, this
        /// stub never throws: an unknown name keeps one ordinal past FieldCount for the reader's
        /// life.
        /// </summary>
        public override int GetOrdinal(string name)
        {
            int ordinal = names.FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (ordinal >= 0)
                return ordinal;
            ordinal = unknown.FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0)
            {
                unknown.Add(name);
                ordinal = unknown.Count - 1;
            }
            return names.Count + ordinal;
        }

        /// <summary>
        /// An ordinal at or past FieldCount gives DBNull here, where SqlDataReader throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override object GetValue(int ordinal) => ordinal < names.Count ? rows[current][ordinal] : DBNull.Value;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        /// <summary>The value as T, converted leniently; NULL or an unknown column gives T's empty value.</summary>
        private T Get<T>(int ordinal)
        {
            object value = GetValue(ordinal);
            // A NULL gives default(T) here, where SqlDataReader's typed getters throw
            // SqlNullValueException; they also throw InvalidCastException where this stub converts
            // between types.
            if (value is DBNull)
                return default(T);
            return value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public override string GetString(int ordinal) => Get<string>(ordinal) ?? "";
        public override int GetInt32(int ordinal) => Get<int>(ordinal);
        public override long GetInt64(int ordinal) => Get<long>(ordinal);
        public override short GetInt16(int ordinal) => Get<short>(ordinal);
        public override byte GetByte(int ordinal) => Get<byte>(ordinal);
        public override bool GetBoolean(int ordinal) => Get<bool>(ordinal);
        public override decimal GetDecimal(int ordinal) => Get<decimal>(ordinal);
        public override double GetDouble(int ordinal) => Get<double>(ordinal);
        public override float GetFloat(int ordinal) => Get<float>(ordinal);
        public override DateTime GetDateTime(int ordinal) => Get<DateTime>(ordinal);
        public override char GetChar(int ordinal) => Get<char>(ordinal);
        public override Guid GetGuid(int ordinal) => Get<Guid>(ordinal);
        /// <summary>
        /// SqlDataReader reads byte and character ranges; this stub throws for both.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => throw new NotSupportedException();
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => throw new NotSupportedException();

        /// <summary>The type of the column's first non-NULL value (object when all are NULL).</summary>
        public override Type GetFieldType(int ordinal) => rows.Select(row => row[ordinal]).FirstOrDefault(value => !(value is DBNull))?.GetType() ?? typeof(object);
        public override string GetDataTypeName(int ordinal) => GetFieldType(ordinal).Name;
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        /// <summary>For DataTable.Load: one row per column.</summary>
        public override DataTable GetSchemaTable()
        {
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("ColumnSize", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            schema.Columns.Add("IsKey", typeof(bool));
            schema.Columns.Add("IsUnique", typeof(bool));
            schema.Columns.Add("IsAutoIncrement", typeof(bool));
            schema.Columns.Add("IsReadOnly", typeof(bool));
            for (int i = 0; i < names.Count; i++)
                schema.Rows.Add(names[i], i, -1, GetFieldType(i), true, false, false, false, false);
            return schema;
        }
    }
}
