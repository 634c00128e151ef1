/*
 * Reads table, view and column metadata from an ODBC connection through OdbcConnection.GetSchema
 * and maps each DataRow into the Objects types. Drivers name their schema columns differently, so
 * each field is looked up through a list of alternative names and the first one present wins. A
 * failed schema read gives an empty table, so counts come out zero and lists empty instead of
 * throwing. A row that lacks every alternative for a required field throws
 * ColumnNotExistsException.
 */
using Brivitro.Data.Odbc.DataCatalog.Exceptions;
using Brivitro.Data.Odbc.DataCatalog.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Runtime.ExceptionServices;

namespace Brivitro.Data.Odbc.DataCatalog.Providers
{
    internal class BasicReader : IReader
    {
        public OdbcConnection Connection { get; protected set; }

        public BasicReader(OdbcConnection connection)
        {
            Connection = connection;
        }

        /// <summary>
        /// On .NET Framework the attribute lets this catch also see corrupted-state exceptions from
        /// the native driver; every failure becomes an empty DataTable.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected DataTable GetSchema(string name)
        {
            try
            {
                return Connection.GetSchema(name);
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }

        /// <summary>
        /// Treats empty and null the same, so a DBNull value, whose ToString is empty, also becomes
        /// null.
        /// </summary>
        protected string ToNullIfEmpty(string input)
        {
            if (string.IsNullOrEmpty(input))
                return null;
            return input;
        }

        /// <summary>
        /// "12" gives 12; null, "12.5" or "abc" give null.
        /// </summary>
        protected int? ToIntOrNull(string input)
        {
            if (int.TryParse(input, out int result)) return result;
            return null;
        }

        protected string GetColumn(DataRow row, string name)
        {
            return GetColumn(row, new[] { name });
        }

        /// <summary>
        /// Tries the names in order. row[name] throws when the column is absent, the catch moves on
        /// to the next name, and the first column found returns its value even if that value is
        /// null. An empty array throws at once.
        /// </summary>
        protected string GetColumn(DataRow row, string[] names)
        {
            string result = null;
            foreach (var name in names)
            {
                try
                {
                    result = ToNullIfEmpty(row[name].ToString());
                }
                catch
                {
                    continue;
                }
                return result;
            }
            // The schema DataTable's TableName is reported as the schema in the message.
            throw ColumnNotExistsException.Make(row.Table.TableName, names);
        }

        /// <summary>
        /// Same lookup, but an absent column gives null, just like a present column with no value.
        /// </summary>
        protected string GetColumnOrNull(DataRow row, string name)
        {
            try
            {
                return GetColumn(row, new[] { name });
            }
            catch(ColumnNotExistsException)
            {
                return null;
            }
        }

        protected string GetColumnOrNull(DataRow row, string[] names)
        {
            try
            {
                return GetColumn(row, names);
            }
            catch (ColumnNotExistsException)
            {
                return null;
            }
        }


        /// <summary>
        /// Counts Tables rows per owner schema; an empty or null schema is counted under "", so
        /// dbo, dbo and an empty schema give {dbo: 2, "": 1}.
        /// </summary>
        public Dictionary<string, int> CountTables()
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            foreach (DataRow row in GetSchema("Tables").Rows)
            {
                var schema = GetColumn(row, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }) ?? "";
                if (schema != null && dictionary.ContainsKey(schema))
                {
                    dictionary[schema]++;
                }
                else
                {
                    dictionary[schema] = 1;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// REMARKS is looked up with GetColumn, so it is required: a driver without that column
        /// makes the whole call throw, not just leave Description null.
        /// </summary>
        public IEnumerable<Table> FindTables()
        {
            List<Table> list = new List<Table>();
            foreach (DataRow row4 in GetSchema("Tables").Rows)
            {
                list.Add(new Table
                {
                    Name = GetColumn(row4, new[] { "TABLE_NAME", "TABLENAME" }),
                    Type = GetColumn(row4, new[] { "TABLE_TYPE", "TABLETYPE", "TYPENAME" }),
                    Schema = GetColumn(row4, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }),
                    Catalog = GetColumn(row4, new[] { "TABLE_CAT", "TABLECAT", "TABLE_QUALIFIER", "QUALIFIERNAME" }),
                    Description = GetColumn(row4, new[] { "REMARKS" })
                });
            }
            return list;
        }

        /// <summary>
        /// Same per-schema counting as CountTables, over the Views schema.
        /// </summary>
        public Dictionary<string, int> CountViews()
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            foreach (DataRow row in GetSchema("Views").Rows)
            {
                var schema = GetColumn(row, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }) ?? "";
                if (dictionary.ContainsKey(schema))
                {
                    dictionary[schema]++;
                }
                else
                {
                    dictionary[schema] = 1;
                }
            }
            return dictionary;
        }

        public IEnumerable<View> FindViews()
        {
            List<View> list = new List<View>();
            foreach (DataRow row4 in GetSchema("Views").Rows)
            {
                list.Add(new View
                {
                    Name = GetColumn(row4, new[] { "TABLE_NAME", "TABLENAME" }),
                    Type = GetColumn(row4, new[] { "TABLE_TYPE", "TABLETYPE", "TYPENAME" }),
                    Schema = GetColumn(row4, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }),
                    Catalog = GetColumn(row4, new[] { "TABLE_CAT", "TABLECAT", "TABLE_QUALIFIER", "QUALIFIERNAME" }),
                    Description = GetColumn(row4, new[] { "REMARKS" }),
                });
            }
            return list;
        }

        /// <summary>
        /// Counts column rows across all tables; this is 0 when the schema read fails.
        /// </summary>
        public int CountColumns()
        {
            return GetSchema("Columns").Rows.Count;
        }

        public IEnumerable<Column> FindColumns()
        {
            List<Column> list = new List<Column>();
            foreach (DataRow row in GetSchema("Columns").Rows)
            {
                // NULLABLE is required and counts only when it parses to 1. A present IS_NULLABLE
                // of "YES", in any case, also marks the column nullable, so NULLABLE "0" with
                // IS_NULLABLE "yes" gives true.
                bool flag = ToIntOrNull(GetColumn(row, "NULLABLE")) == 1;
                if (GetColumnOrNull(row, "IS_NULLABLE") != null)
                    flag |= GetColumnOrNull(row, "IS_NULLABLE").ToUpper().Equals("YES");

                list.Add(new Column
                {
                    Object = new Objects.Object
                    {
                        Name = GetColumn(row, new[] { "TABLE_NAME", "TABLENAME" }),
                        Schema = GetColumn(row, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }),
                        Catalog = GetColumn(row, new[] { "TABLE_CAT", "TABLECAT", "TABLE_QUALIFIER", "QUALIFIERNAME" })
                    },
                    Name = GetColumn(row, new[] { "COLUMN_NAME", "COLUMNNAME" }),
                    Type = GetColumn(row, new[] { "TYPE_NAME", "TYPENAME" }),
                    TypeSize = ToIntOrNull(GetColumn(row, new[] { "COLUMN_SIZE", "PRECISION" })),
                    IsNullable = flag,
                    DefaultValue = GetColumnOrNull(row, new[] { "COLUMN_DEF", "DEFAULT" }),
                    OridinalPosition = ToIntOrNull(GetColumnOrNull(row, "ORDINAL_POSITION")),
                    Description = GetColumn(row, "REMARKS")
                });
            }
            return list;
        }
    }
}
