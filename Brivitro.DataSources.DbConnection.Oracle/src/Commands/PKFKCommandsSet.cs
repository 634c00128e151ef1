/*
 * Builds the Oracle SQL inputs for primary-key and foreign-key tests on table columns. Each public
 * method first checks the column types it was given. It then turns owners, tables and columns into
 * double-quoted identifiers or single-quote-escaped text and attaches them as named custom
 * parameters to a command from GetCommand(MethodName.GetMethodName(), transaction). Finally it
 * runs that command and maps the result into a result object. The two foreign-key methods share
 * CastAndJoin, which pairs foreign and primary columns by list position. Columns whose type is in
 * cantBeKey make the key tests end early, without any query.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.DbConnection.Commands.Base;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands
{
    /// <summary>
    /// Generic over the provider connection type, which must derive from DbConnection and have a
    /// parameterless constructor.
    /// </summary>
    public class PKFKCommandsSet<ConnectionType> : PKFKTestsCommandsSetBase<ConnectionType> where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and the optional existing connection straight to the base
        /// class.
        /// </summary>
        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection) { }



        /// <summary>
        /// Sends the owner, table and column, with single quotes doubled, as OWNER, TABLE_NAME and
        /// COLUMN_NAME, and reads one scalar string back. Any exception, including cancellation, is
        /// caught and turned into a null return.
        /// </summary>
        public async override Task<string> CheckColumnType(string owner, string objectName, string columnName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)



                    .AddCustomParameter("OWNER", ReplaceParenthisis(owner))
                    .AddCustomParameter("TABLE_NAME", ReplaceParenthisis(objectName))
                    .AddCustomParameter("COLUMN_NAME", ReplaceParenthisis(columnName))

                    .ExecuteScalarManagedAsync<string>(cancellationToken);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Types that may be compared through TO_CHAR when a primary and a foreign column differ in
        /// type, for example a NUMBER primary column against a VARCHAR2 foreign column.
        /// </summary>
        private static readonly string[] charCastRequired = {"CHAR", "VARCHAR", "VARCHAR2", "NCHAR", "NVARCHAR2", "NUMBER", "BINARY_DOUBLE", "BINARY_FLOAT", "FLOAT", "DATE", "TIMESTAMP"};

        /// <summary>
        /// Types refused as key columns; matching is an exact, case-sensitive comparison with
        /// PKFKColumn.Type.
        /// </summary>
        private static readonly string[] cantBeKey = {"CLOB", "BLOB", "BFILE", "NCLOB", "RAW", "UROWID", "LONG"};

        public async override Task<PKTestResult> PKTest(string objectOwner, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // A single ineligible column fails the whole test, and the database is never queried.
            if (columns.Where(x => cantBeKey.Contains(x.Type)).Any())
            {
                return new PKTestResult() { PKTest = "FAIL" };
            }

            // For columns A and B, OR_NULLS becomes "A" IS NULL OR "B" IS NULL, each name in
            // double quotes.
            var whereDistinct = columns.Select(x => QuoteIdentifier(x.Name) + " IS NULL").ToList();
            // For owner HR and table EMP this gives "HR"."EMP".
            string tableName = $"{QuoteIdentifier(objectOwner)}.{QuoteIdentifier(objectName)}";
            string columnNames = string.Join(",", columns.Select(x => QuoteIdentifier(x.Name)));

            return await GetCommand(MethodName.GetMethodName(), transaction).AddCustomParameter("OBJECT_NAME", tableName)
                                                         .AddCustomParameter("COLUMN_NAMES", columnNames)

                                                         .AddCustomParameter("OR_NULLS", string.Join(" OR ", whereDistinct))

                     .ExecuteForObjectAsync<InitializablePKTestResult>(cancellationToken);
        }

        /// <summary>
        /// Same type check as PKTest, but instead of a bare FAIL it returns a table explaining each
        /// ineligible column.
        /// </summary>
        public async override Task<FailResult> PKFailList(string objectOwner, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            if (columns.Where(x => cantBeKey.Contains(x.Type)).Any())
            {
                FailResult result = new FailResult();
                DataTable table = new DataTable();
                table.Columns.Add("Column name");
                table.Columns.Add("Table name");
                table.Columns.Add("Details");
                foreach (PKFKColumn columnNotKey in columns.Where(x => cantBeKey.Contains(x.Type)))
                {
                    // One row per offending column, so two CLOB columns give two rows under the
                    // single "Wrong column" item.
                    table.Rows.Add(columnNotKey.Name, objectName, $"Type {columnNotKey.Type} can't be used as key");
                }
                result.Add(new FailItem() { FailType = "Wrong column", Table = table });
                return result;
            }

            var whereDistinct = columns.Select(x => QuoteIdentifier(x.Name) + " IS NULL").ToList();
            string tableName = $"{QuoteIdentifier(objectOwner)}.{QuoteIdentifier(objectName)}";
            // Text form of the table name: single quotes are doubled and the parts are wrapped in
            // double quotes, but embedded double quotes are left alone, unlike in QuoteIdentifier.
            // Owner O'X and table T give "O''X"."T".
            string tableNameAsString = $"\"{ReplaceParenthisis(objectOwner)}\".\"{ReplaceParenthisis(objectName)}\"";
            string columnNames = string.Join(",", columns.Select(x => QuoteIdentifier(x.Name)));
            // The same text form for column names, for example "A","B".
            string columnNamesAsString = string.Join(",", columns.Select(x => "\"" + ReplaceParenthisis(x.Name) + "\""));
            // Prefixes each column with pk., the alias the command is expected to give the tested
            // table.
            string columnNamesAlias = string.Join(",", columns.Select(x => "pk." + QuoteIdentifier(x.Name)));

            return await GetCommand(MethodName.GetMethodName(), transaction).AddCustomParameter("OBJECT_NAME", tableName)
                                                         .AddCustomParameter("OBJECT_NAME_AS_STRING", tableNameAsString)
                                                         .AddCustomParameter("COLUMN_NAMES", columnNames)
                                                         .AddCustomParameter("COLUMN_NAMES_AS_STRING", columnNamesAsString)
                                                         .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", columnNamesAlias)

                                                         .AddCustomParameter("OR_NULLS", string.Join(" or ", whereDistinct))

                     .ExecuteForObjectAsync<InitializableFailResultPK>(cancellationToken);
        }

        /// <summary>
        /// Checks the column lists, builds identifier fragments for both tables, and only queries
        /// when every column pair can be joined.
        /// </summary>
        public async override Task<FKTestResult> FKTest(string pkOwner, string pkObjectName, string pkDatabaseName, string fkOwner, string fkObjectName, string fkDatabaseName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // CastAndJoin indexes both lists with the same position, so their lengths must be
            // equal.
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }
            // With the counts already equal, this rejects the case where both lists are empty.
            if (!pkColumns.Any())
            {
                throw new ArgumentException("No columns");
            }

            // The foreign columns are used here without an alias prefix, joined later with OR.
            var whereDistinct = fkColumns.Select(x => QuoteIdentifier(x.Name) + " IS NULL").ToList();
            string fkColumnNamesAlias = string.Join(",", fkColumns.Select(x => "fk." + QuoteIdentifier(x.Name)));
            string fkColumnNames = string.Join(",", fkColumns.Select(x => QuoteIdentifier(x.Name)));


            // PK_COLUMN_NAME_ALIAS carries only the first primary column, while
            // PK_COLUMN_NAMES_ALIAS carries all of them.
            string pkColumnNamesAlias = "pk." + QuoteIdentifier(pkColumns.First().Name);
            string pkColumnNames = string.Join(",", pkColumns.Select(x => QuoteIdentifier(x.Name)));
            string pkColumnNamesAliasAll = string.Join(",", pkColumns.Select(x => "pk." + QuoteIdentifier(x.Name)));
            string fkObjectName2 = $"{QuoteIdentifier(fkOwner)}.{QuoteIdentifier(fkObjectName)}";
            string pkObjectName2 = $"{QuoteIdentifier(pkOwner)}.{QuoteIdentifier(pkObjectName)}";

            // Since the lists are non-empty, an empty join can only mean that some column pair had
            // incompatible types.
            List<string> join = CastAndJoin(fkColumns, pkColumns);
            if (!join.Any())
            {
                // Returns without a query, with AuthorizationError set to true alongside the
                // mismatch text.
                return new FKTestResult() { FKTest = "Column data types doesn't match", AuthorizationError = true };
            }

            return await GetCommand(MethodName.GetMethodName(), transaction)
                                                         .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnNamesAlias)
                                                         .AddCustomParameter("PK_COLUMN_NAME_ALIAS", pkColumnNamesAlias)
                                                         .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pkColumnNamesAliasAll)
                                                         .AddCustomParameter("FK_OBJECT_NAME", fkObjectName2)
                                                         .AddCustomParameter("PK_OBJECT_NAME", pkObjectName2)
                                                         .AddCustomParameter("PK_COLUMN_NAMES", pkColumnNames)
                                                         .AddCustomParameter("NULLS", string.Join(" OR ", whereDistinct))
                                                         .AddCustomParameter("JOIN", string.Join(" AND ", join))

                                                         .ExecuteForObjectAsync<InitializableFKTestResult>(cancellationToken);
        }

        /// <summary>
        /// Checks that the counts match but not that the lists are non-empty. With two empty lists,
        /// PK_COLUMN_NAME is null and JOIN and NOT_NULLS are empty strings.
        /// </summary>
        public async override Task<FailResult> FKFailList(string pkDatabase, string pkOwner, string pkObjectName, string fkDatabase, string fkOwner, string fkObjectName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }

            // Rows where at least one foreign column has a value, for example fk."A" IS NOT NULL
            // OR fk."B" IS NOT NULL.
            var whereDistinct = fkColumns.Select(x => "fk." + QuoteIdentifier(x.Name) + " IS NOT NULL").ToList();
            string fkColumnNamesAlias = string.Join(",", fkColumns.Select(x => "fk." + QuoteIdentifier(x.Name)));
            // Joins the foreign values into one comma-separated text. Columns A and B give
            // TO_CHAR(fk."A") || ',' || TO_CHAR(fk."B").
            string fkColumnNamesAliasVarchar = string.Join(" || ',' || ", fkColumns.Select(x => " TO_CHAR(fk." + QuoteIdentifier(x.Name) + ") "));
            // Text form of the foreign column names, with single quotes doubled and no doubling of
            // double quotes.
            string fkColumnNames = string.Join(",", fkColumns.Select(x => "\"" + ReplaceParenthisis(x.Name) + "\""));

            string pkColumnNamesAlias = pkColumns.Select(x => "pk." + QuoteIdentifier(x.Name)).FirstOrDefault();
            string fkObjectName2 = $"{QuoteIdentifier(fkOwner)}.{QuoteIdentifier(fkObjectName)}";
            string pkObjectName2 = $"{QuoteIdentifier(pkOwner)}.{QuoteIdentifier(pkObjectName)}";
            // The result is not checked for emptiness here, so an incompatible pair sends an empty
            // JOIN parameter.
            List<string> join = CastAndJoin(fkColumns, pkColumns);

            return await GetCommand(MethodName.GetMethodName(), transaction)
                                                         .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_VARCHAR", fkColumnNamesAliasVarchar)
                                                         .AddCustomParameter("FK_COLUMN_NAMES", fkColumnNames)
                                                         .AddCustomParameter("FK_OBJECT_NAME", fkObjectName2)
                                                         .AddCustomParameter("PK_OBJECT_NAME", pkObjectName2)

                                                         .AddCustomParameter("PK_COLUMN_NAME", pkColumnNamesAlias)
                                                         .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnNamesAlias)
                                                         .AddCustomParameter("JOIN", string.Join(" AND ", join))
                                                         .AddCustomParameter("NOT_NULLS", string.Join(" OR ", whereDistinct))

                                                         .ExecuteForObjectAsync<InitializableFailResultFK>(cancellationToken);
        }
        /// <summary>
        /// Builds one equality per position i, for the pair (fkColumns[i], pkColumns[i]). Any pair
        /// that cannot be compared empties the whole result. The loop runs pkColumns.Count times,
        /// so fkColumns must be at least that long.
        /// </summary>
        private static List<string> CastAndJoin(List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < pkColumns.Count; i++)
            {
                // An ineligible type on either side discards any conditions built so far.
                if (cantBeKey.Contains(pkColumns[i].Type) || cantBeKey.Contains(fkColumns[i].Type))
                {
                    return new List<string>();
                }
                else if (pkColumns[i].Type != fkColumns[i].Type && charCastRequired.Contains(pkColumns[i].Type) && charCastRequired.Contains(fkColumns[i].Type))
                {
                    result.Add($"TO_CHAR(fk.{QuoteIdentifier(fkColumns[i].Name)}) = TO_CHAR(pk.{QuoteIdentifier(pkColumns[i].Name)})");
                }
                else if (pkColumns[i].Type == fkColumns[i].Type)
                {
                    result.Add($"fk.{QuoteIdentifier(fkColumns[i].Name)} = pk.{QuoteIdentifier(pkColumns[i].Name)}");
                }
                else
                {
                    // Any other type difference, for example DATE against a type outside
                    // charCastRequired, makes the join impossible.
                    return new List<string>();
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any embedded double quote, so a"b becomes
        /// "a""b". A null name becomes "".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside an SQL string literal, turning
        /// O'Brien into O''Brien. A null argument throws at Contains.
        /// </summary>
        private string ReplaceParenthisis(string objectName)
        {
            if (objectName.Contains("'"))
            {
                return Regex.Replace(objectName, "'", "''");
            }
            else
            {
                return objectName;
            }
        }
    }
}
