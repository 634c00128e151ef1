/*
 * Lets callers read typed values by column name whether the row came from a DbDataReader or a
 * DataRow. Value is the single access point: it finds the column and turns DBNull into null, and
 * the String, Int, Bool and Date readers convert its result. The Read methods combine Has with one
 * of these converters and hand the result to a setter, using the first present column out of
 * several alternative names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// Reads optional, case-insensitively named columns from one row of an import query, given as a
    /// reader or as a DataRow. A missing column and a database null both read as null.
    /// </summary>
    internal sealed class SynchronizationRecord
    {
        /// <summary>
        /// Exactly one of the two is set, by whichever constructor was used; when given a null
        /// argument both stay null, Has returns false and every value reads as null.
        /// </summary>
        private readonly DbDataReader reader;
        private readonly DataRow row;

        public SynchronizationRecord(DbDataReader reader)
        {
            this.reader = reader;
        }

        public SynchronizationRecord(DataRow row)
        {
            this.row = row;
        }

        public bool Has(string column)
        {
            if (reader != null)
            {
                // Reader lookups scan all columns on every call, so each Has or Value call costs
                // one pass over FieldCount.
                return OrdinalOf(column) >= 0;
            }
            return row != null && row.Table.Columns.Contains(column);
        }

        public object Value(string column)
        {
            object value = null;
            if (reader != null)
            {
                int ordinal = OrdinalOf(column);
                value = ordinal >= 0 ? reader.GetValue(ordinal) : null;
            }
            else if (row != null && row.Table.Columns.Contains(column))
            {
                value = row[column];
            }
            // The DBNull check covers both sources, so the converters only ever see null or a real
            // value.
            return value is DBNull ? null : value;
        }

        public string String(string column)
        {
            object value = Value(column);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public int? Int(string column)
        {
            object value = Value(column);
            if (value == null)
            {
                return null;
            }
            if (value is string text)
            {
                // Text is parsed with the invariant culture: "12" gives 12, while "12.5" or "abc"
                // gives null instead of throwing.
                return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int parsed) ? parsed : (int?)null;
            }
            // Other types go through Convert.ToInt32, which rounds fractions to the nearest even
            // number (2.5 gives 2, 3.5 gives 4) and throws on values beyond the int range.
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Numbers read as true when not zero; text reads "1", "true", "yes" and "y" (any case) as
        /// true and "0", "false", "no" and "n" as false.
        /// </summary>
        public bool? Bool(string column)
        {
            object value = Value(column);
            switch (value)
            {
                case null:
                    return null;
                case bool flag:
                    return flag;
                case string text:
                    // Text is trimmed and lower-cased first, so " Yes " reads as true; any other
                    // word, such as "maybe", gives null.
                    switch (text.Trim().ToLowerInvariant())
                    {
                        case "1":
                        case "true":
                        case "yes":
                        case "y":
                            return true;
                        case "0":
                        case "false":
                        case "no":
                        case "n":
                            return false;
                        default:
                            return null;
                    }
                default:
                    // Remaining types are compared through decimal: 2 and 0.5 read as true, and 0
                    // reads as false.
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
            }
        }

        public DateTime? Date(string column)
        {
            object value = Value(column);
            switch (value)
            {
                case null:
                    return null;
                case DateTime date:
                    return date;
                case DateTimeOffset offset:
                    // The offset is dropped and the clock time kept, so 10:00 at +02:00 reads as
                    // 10:00.
                    return offset.DateTime;
                case string text:
                    // Unparsable text gives null instead of throwing.
                    return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed) ? parsed : (DateTime?)null;
                default:
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Passes the value of the first of the given columns that the row has; does nothing when
        /// it has none of them.
        /// </summary>
        public void ReadString(Action<string> assign, params string[] columns) => ReadFirst(columns, column => assign(String(column)));

        public void ReadInt(Action<int?> assign, params string[] columns) => ReadFirst(columns, column => assign(Int(column)));

        public void ReadBool(Action<bool?> assign, params string[] columns) => ReadFirst(columns, column => assign(Bool(column)));

        public void ReadDate(Action<DateTime?> assign, params string[] columns) => ReadFirst(columns, column => assign(Date(column)));

        /// <summary>
        /// The first present column wins even when its value is NULL: with columns ("a", "b") and a
        /// present but NULL, null is assigned and b is never tried.
        /// </summary>
        private void ReadFirst(string[] columns, Action<string> read)
        {
            foreach (string column in columns)
            {
                if (Has(column))
                {
                    read(column);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the first ordinal whose name matches with case ignored, or -1 when the reader
        /// has no such column.
        /// </summary>
        private int OrdinalOf(string column)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (string.Equals(reader.GetName(i), column, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
