/*
 * Runs primary-key and foreign-key checks against Snowflake. Each test method turns its column
 * lists into quoted identifiers, null predicates and join conditions, hands them as named custom
 * parameters to the command GetCommand returns, and maps the returned row to a result object. The
 * test methods wrap their work in the base class's ExecuteWithSetup. SetupAsync overrides the base
 * hook with one session-level command. CreateCommand builds commands on the shared Connection,
 * with the configured timeout and an optional transaction.
 */
using Brivitro.DataSources.Base.Exceptions;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders;
using Snowflake.Data.Client;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands
{
    /// <summary>
    /// Snowflake form of the PK/FK test command set; the base class supplies GetCommand,
    /// ExecuteWithSetup and Connection.
    /// </summary>
    public class PKFKCommandsSet : Brivitro.DataSources.DbConnection.Commands.DataProfiling.PKFKTestsCommandsSetBase<SnowflakeDbConnection>
    {
        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection)
        {
        }
        /// <summary>
        /// Prepares a value for a single-quoted string literal by doubling backslashes, then single
        /// quotes. For example O'Neil\x becomes O''Neil\\x. Null or empty input is returned
        /// unchanged.
        /// </summary>
        public static string Escape(string ident)
        {
            if (string.IsNullOrEmpty(ident))
                return ident;
            return ident.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any embedded double quote, so my"col becomes
        /// "my""col". A null name gives "", because null?.Replace yields null and string
        /// concatenation treats it as empty.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + name?.Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// Returns the scalar string the command yields for the escaped schema, table and column.
        /// Any exception, including cancellation, is swallowed and turns into null, so callers
        /// cannot tell a failure from a missing column.
        /// </summary>
        public override async Task<string> CheckColumnType(string objectSchema, string objectName, string columnName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("TABLE_SCHEMA", Escape(objectSchema))
                    .AddCustomParameter("TABLE_NAME", Escape(objectName))
                    .AddCustomParameter("COLUMN_NAME", Escape(columnName))
                    .ExecuteScalarManagedAsync<string>(cancellationToken);
            }
            catch
            {
                return null;
            }
        }

        /// <inheritdoc/>
        public override async Task<PKTestResult> PKTest(string objectSchema, string objectName,
            List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await ExecuteWithSetup(async (CancellationToken ct, DbTransaction tx) =>
            {
                // One "is null" test per key column, later joined with " or ". For columns A and B
                // this gives "A" is null or "B" is null, so a row counts if any key part is null.
                var nulls = columns.Select(x => $"{QuoteIdentifier(x.Name)} is null").ToList();
                // The object name is formatted from schema and table only. Column names are quoted
                // separately, so mixed-case or special names survive.
                var objectNameString = Brivitro.DataSources.QueryBuilders.SnowflakeQueryBuilderHelpers.GetObjectNameFormatted(objectSchema, objectName);
                var columnNamesString = string.Join(",", columns.Select(x => QuoteIdentifier(x.Name)));

                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("OBJECT_NAME", objectNameString)
                    .AddCustomParameter("COLUMN_NAMES", columnNamesString)
                    .AddCustomParameter("NULLS", string.Join(" or ", nulls))
                    .ExecuteForObjectAsync<InitializablePKTestResult>(cancellationToken);
            }, cancellationToken, transaction);
        }

        /// <inheritdoc/>
        public override async Task<FailResult> PKFailList(string objectSchema, string objectName,
            List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await ExecuteWithSetup(async (CancellationToken ct, DbTransaction tx) =>
            {
                // The same null predicate and column list as PKTest. Here the command also gets
                // the columns prefixed with the "pk" alias, for example "pk"."A","pk"."B".
                var nulls = columns.Select(x => $"{QuoteIdentifier(x.Name)} is null").ToList();
                var objectNameString = Brivitro.DataSources.QueryBuilders.SnowflakeQueryBuilderHelpers.GetObjectNameFormatted(objectSchema, objectName);
                var columnNamesString = string.Join(",", columns.Select(x => QuoteIdentifier(x.Name)));
                var pkColumnsAlias = string.Join(",", columns.Select(x => $"\"pk\".{QuoteIdentifier(x.Name)}"));

                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("OBJECT_NAME", objectNameString)
                    .AddCustomParameter("COLUMN_NAMES", columnNamesString)
                    .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pkColumnsAlias)
                    .AddCustomParameter("NULLS", string.Join(" or ", nulls))
                    .ExecuteForObjectAsync<InitializableFailResultPK>(cancellationToken);
            }, cancellationToken, transaction);
        }

        /// <inheritdoc/>
        public override async Task<FKTestResult> FKTest(string pkObjectSchema, string pkObjectName, string pkDatabaseName,
                                     string fkObjectSchema, string fkObjectName, string fkDatabaseName,
                                     List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns,
                                     CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Builds all text fragments for comparing foreign-key values with primary-key values
            // across two objects that may sit in different databases. The command is then run so
            // that authorization and timeout failures come back in a controlled form.
            return await ExecuteWithSetup<FKTestResult>(async (CancellationToken ct, DbTransaction tx) =>
            {
                var nulls = fkColumns.Select(x => $"{QuoteIdentifier(x.Name)} is null").ToList();
                // Unlike the PK methods, names here are built from database, schema and object, so
                // the two tables can be in different databases.
                var pkObjectName1 = Brivitro.DataSources.QueryBuilders.SnowflakeQueryBuilderHelpers.GetObjectName(pkDatabaseName, pkObjectSchema, pkObjectName);
                var fkObjectName1 = Brivitro.DataSources.QueryBuilders.SnowflakeQueryBuilderHelpers.GetObjectName(fkDatabaseName, fkObjectSchema, fkObjectName);
                var pkColumnsNames = string.Join(",", pkColumns.Select(x => QuoteIdentifier(x.Name)));
                var fkColumnsAlias = string.Join(",", fkColumns.Select(x => $"\"fk\".{QuoteIdentifier(x.Name)}"));
                var pkColumnsAlias = string.Join(",", pkColumns.Select(x => $"\"pk\".{QuoteIdentifier(x.Name)}"));
                // Only the first PK column is passed on its own. With an empty pkColumns list it
                // becomes the empty identifier "".
                var pkColumnName = QuoteIdentifier(pkColumns.FirstOrDefault()?.Name);
                var joinConditions = new List<string>();
                // Pairs columns by position up to pkColumns.Count, so fkColumns must have at least
                // that many entries. Both sides go through TO_VARCHAR, so keys of different types
                // compare by their text. With two pairs this gives TO_VARCHAR("fk"."X") =
                // TO_VARCHAR("pk"."A") AND TO_VARCHAR("fk"."Y") = TO_VARCHAR("pk"."B").
                for (int i = 0; i < pkColumns.Count; i++)
                {
                    joinConditions.Add(
                        $"TO_VARCHAR(\"fk\".{QuoteIdentifier(fkColumns[i].Name)}) = TO_VARCHAR(\"pk\".{QuoteIdentifier(pkColumns[i].Name)})");
                }

                DbCommand command = GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("PK_OBJECT_NAME", pkObjectName1)
                    .AddCustomParameter("FK_OBJECT_NAME", fkObjectName1)
                    .AddCustomParameter("PK_COLUMN_NAMES", pkColumnsNames)
                    .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnsAlias)
                    .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pkColumnsAlias)
                    .AddCustomParameter("PK_COLUMN_NAME", pkColumnName)
                    .AddCustomParameter("NULLS", string.Join(" OR ", nulls))
                    .AddCustomParameter("JOIN", string.Join(" AND ", joinConditions));

                // The stopwatch measures only the query execution. Its time is used to tell a
                // timeout apart from other cancellations when error code 604 is raised.
                Stopwatch sw = new Stopwatch();
                try
                {
                    sw.Start();
                    return await command.ExecuteForObjectAsync<InitializableFKTestResult>(cancellationToken);
                }
                catch (Exception ex) when (ex.InnerException is SnowflakeDbException sqlEx && sqlEx.ErrorCode == 2003)
                {
                    return new FKTestResult
                    {
                        FKTest = "Authorization error",
                        AuthorizationError = true,
                        HandledException = sqlEx
                    };
                }
                catch (Exception ex) when (ex.InnerException is SnowflakeDbException sqlEx && sqlEx.ErrorCode == 604)
                {
                    sw.Stop();
                    // CommandTimeout is in seconds. For example, with a timeout of 30 and 31.2
                    // seconds elapsed, the caller gets a PKFKTestException suggesting a longer
                    // timeout. With 5 seconds elapsed the original exception is rethrown. A
                    // timeout of 0 makes every 604 error take the first branch.
                    if (sw.Elapsed.TotalSeconds >= command.CommandTimeout)
                    {
                        throw new PKFKTestException(
                            "Query was canceled. Try to increase Command Timeout in options");
                    }
                    else
                    {
                        throw;
                    }
                }
            }, cancellationToken, transaction);
        }

        /// <inheritdoc/>
        public override async Task<FailResult> FKFailList(string pkDatabaseName, string pkObjectSchema, string pkObjectName,
                                       string fkDatabaseName, string fkObjectSchema, string fkObjectName,
                                       List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns,
                                       CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await ExecuteWithSetup(async (CancellationToken ct, DbTransaction tx) =>
            {
                // Each FK column is paired with the PK column at the same index, so the lists must
                // have equal length. Two empty lists pass this check.
                if (pkColumns.Count != fkColumns.Count)
                {
                    throw new ArgumentException("Different number of columns");
                }
                // Unlike the test methods, this predicate keeps rows where any FK column has a
                // value, using the upper-case "FK" alias.
                var nulls = fkColumns.Select(x => $"\"FK\".{QuoteIdentifier(x.Name)} IS NOT NULL").ToList();
                var pkObjectName1 = Brivitro.DataSources.QueryBuilders.SnowflakeQueryBuilderHelpers.GetObjectName(pkDatabaseName, pkObjectSchema, pkObjectName);
                // The FK column list built next is quoted first, then escaped for a single-quoted
                // literal, and only then has its double quotes backslash-prefixed. The backslashes
                // added in the last step are therefore not doubled: columns a and b become
                // \"a\",\"b\".
                var fkObjectName1 = Brivitro.DataSources.QueryBuilders.SnowflakeQueryBuilderHelpers.GetObjectName(fkDatabaseName, fkObjectSchema, fkObjectName);
                // just need \"Name\" need to escape \"
                var fkColumnNamesStr = Escape(string.Join(",", fkColumns.Select(x => QuoteIdentifier(x.Name)))).Replace("\"", "\\\"");
                // FK columns are supplied three ways: as an escaped list, as plain "FK"-aliased
                // columns, and converted with TO_VARCHAR.
                var fkColumnsAlias = string.Join(",", fkColumns.Select(x => $"\"FK\".{QuoteIdentifier(x.Name)}"));
                // just need to_varchar
                var fkColumnsAliasVarchar = string.Join(",", fkColumns.Select(x => $"TO_VARCHAR(\"FK\".{QuoteIdentifier(x.Name)})"));
                // As in FKTest, only the first PK column is passed on its own, and the join
                // compares TO_VARCHAR values pairwise with "FK" and "PK" aliases.
                var pkColumnName = QuoteIdentifier(pkColumns.FirstOrDefault()?.Name);
                var joinConditions = new List<string>();
                for (int i = 0; i < pkColumns.Count; i++)
                {
                    joinConditions.Add(
                        $"TO_VARCHAR(\"FK\".{QuoteIdentifier(fkColumns[i].Name)}) = TO_VARCHAR(\"PK\".{QuoteIdentifier(pkColumns[i].Name)})");
                }

                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("PK_OBJECT_NAME", pkObjectName1)
                    .AddCustomParameter("FK_OBJECT_NAME", fkObjectName1)
                    .AddCustomParameter("FK_COLUMN_NAMES", fkColumnNamesStr)
                    .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnsAlias)
                    .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_VARCHAR", fkColumnsAliasVarchar)
                    .AddCustomParameter("PK_COLUMN_NAME", pkColumnName)
                    .AddCustomParameter("JOIN", string.Join(" AND ", joinConditions))
                    .AddCustomParameter("NOT_NULLS", string.Join(" OR ", nulls))
                    .ExecuteForObjectAsync<InitializableFailResultFK>(cancellationToken);
            }, cancellationToken, transaction);
        }
        
        /// <summary>
        /// Builds every command on the shared Connection with the configured CommandsTimeout. The
        /// transaction is attached only when one is given, so a null leaves the command outside any
        /// transaction.
        /// </summary>
        public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            var command = Connection.CreateCommand();
            command.CommandText = commandText;
            command.CommandTimeout = ConfigurationData.CommandsTimeout;
            if (transaction != null)
            {
                command.Transaction = transaction;
            }
            return command;
        }
        /// <summary>
        /// Returns a new Snowflake command builder typed as object, so callers must cast it to use
        /// it.
        /// </summary>
        public object GetBuilder()
        {
            return new SnowflakeDbCommandBuilder();
        }
        /// <inheritdoc/>
        protected override async Task SetupAsync(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // The base class's setup hook runs a single session command here.
            await SetQuotedIdentifiersIgnoreCaseForSession(cancellationToken, transaction);
        }

        private async Task SetQuotedIdentifiersIgnoreCaseForSession(CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Uses the GetCommand overload that takes the extra "Specific" argument, keyed by this
            // method's name.
            var command = GetCommand(MethodName.GetMethodName(), "Specific", transaction);
            // Records whether the connection was closed before the command ran. The method then
            // opens and closes the connection only in that case, so a connection the caller
            // already opened stays open.
            var shouldOpenAndClose = command.IsConnectionNotOpened();
            if (shouldOpenAndClose)
            {
                await command.Connection.OpenAsync(cancellationToken);
            }

            await command.ExecuteNonQueryAsync(cancellationToken);
            
            if (shouldOpenAndClose)
            {
                command.Connection.Close();
            }
        }
    }
}
