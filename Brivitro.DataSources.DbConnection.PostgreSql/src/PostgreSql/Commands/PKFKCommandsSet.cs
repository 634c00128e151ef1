/*
 * Builds and runs the primary and foreign key tests for PostgreSQL connections. Each test turns
 * the schema, table and column lists into SQL text fragments and substitutes them as named custom
 * parameters into the command that GetCommand finds for the calling method's name. Column
 * references are double-quoted and cast to varchar, with booleans going through integer first, so
 * key values are compared and shown as text. The FK methods pair foreign and primary key columns
 * by list position. Column type lookup and the FK test turn some failures into a null or an
 * authorization-error result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.DbConnection.SqlServer.Commands;
using Npgsql;

namespace Brivitro.DataSources.DbConnection.PostgreSql.Commands
{
    public class PKFKCommandsSet : PKFKTestsCommandsSetBase<NpgsqlConnection>
    {
        #region Constructor

        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection)
        {
        }

        #endregion

        #region Escape

        /// <summary>
        /// Prepares a value for a single-quoted string literal by doubling backslashes and then
        /// single quotes, so a'b becomes a''b. Null or empty input comes back unchanged.
        /// </summary>
        public static string Escape(string ident)
        {
            if (string.IsNullOrEmpty(ident))
            {
                return ident;
            }
            return ident.Replace("\\", "\\\\").Replace("'", "''");
        }
        #endregion

        #region Checking data type

        /// <summary>
        /// Returns the column's type as text, or null when the lookup fails for any reason,
        /// including cancellation. The three names pass through Escape before substitution.
        /// </summary>
        public override async Task<string> CheckColumnType(string objectSchema, string objectName, string columnName,
             CancellationToken cancellationToken, DbTransaction transaction = null)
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

        #endregion

        #region PKTest

        public override async Task<PKTestResult> PKTest(string objectSchema, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Each key column becomes a "col" is null test. Joined with " or ", the OR_NULLS value
            // is true for any row where at least one key column is null.
            var NotNullCondition = columns.Select(x => QuoteIdentifier(x.Name) + " is null").ToList();
            var objectNameFF = PostgreSqlCommandsHelper.GetObjectName(objectSchema, objectName);
            // With an integer column a and a boolean column b, this gives
            // "a"::varchar,"b"::integer::varchar.
            var columnNames = string.Join(",", columns.Select(x => AddCasting(x)));

            return await GetCommand(MethodName.GetMethodName(), transaction)
            .AddCustomParameter("OBJECT_NAME", objectNameFF)
            .AddCustomParameter("COLUMN_NAMES", columnNames)
            .AddCustomParameter("OR_NULLS", string.Join(" or ", NotNullCondition))
             .ExecuteForObjectAsync<InitializablePKTestResult>(cancellationToken);
        }
        #endregion

        #region PKFailList

        public override async Task<FailResult> PKFailList(string objectSchema, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Unlike in PKTest, the null tests here apply to the cast column, for example
            // "a"::varchar IS NULL.
            var NotNullCondition = columns.Select(x => AddCasting(x) + " IS NULL").ToList();
            var objectNameFF = PostgreSqlCommandsHelper.GetObjectName(objectSchema, objectName);
            // The schema-qualified name is turned into a quoted literal and later cast with "
            // ::varchar", so the query can select it as a text value rather than use it as a table
            // reference.
            var objectNameFD = EscapeSingleQuote(PostgreSqlCommandsHelper.GetObjectName(objectSchema, objectName));
            var columnNames = string.Join(",", columns.Select(x => AddCasting(x)));
            var columnNamesFD = string.Join(",", columns.Select(x => QuoteIdentifier(x.Name)));
            // Prefixes each cast column with the "pk" alias that the failure-list template uses.
            var columnNamesFF = string.Join(",", columns.Select(x => "\"pk\"." + AddCasting(x)));
            return await GetCommand(MethodName.GetMethodName(), transaction)
           .AddCustomParameter("OBJECT_NAME", objectNameFF)
           .AddCustomParameter("OBJECT_NAME_DISPLAY", AddCasting(objectNameFD))
           .AddCustomParameter("COLUMN_NAMES", columnNames)
           .AddCustomParameter("COLUMN_NAMES_DISPLAY", AddCasting(EscapeSingleQuote(columnNamesFD)))
           .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", columnNamesFF)
           .AddCustomParameter("OR_NULLS", string.Join(" or ", NotNullCondition))
           .ExecuteForObjectAsync<InitializableFailResultPK>(cancellationToken);
        }

        /// <summary>
        /// Casts a column reference to varchar. A boolean column is cast to integer first, so true
        /// and false come out as '1' and '0'. A null column throws ArgumentException, which is also
        /// what the FK methods get when pkColumns is empty.
        /// </summary>
        private static string AddCasting(PKFKColumn column)
        {
            if (column == null)
            {
                throw new ArgumentException("Invalid column");
            }

            if (column.Type == "boolean")
            {
                return QuoteIdentifier(column.Name) + "::integer::varchar";
            }

            return QuoteIdentifier(column.Name) + "::varchar";
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any embedded double quote, so a"b becomes
        /// "a""b". A null name gives "", an empty quoted identifier.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Appends a varchar cast to an SQL expression that is already built, such as a literal.
        /// </summary>
        private static string AddCasting(string element)
        {
            return element + " ::varchar";
        }
        #endregion

        #region FKTest

        /// <summary>
        /// fkColumns must have at least as many entries as pkColumns, because the join loop indexes
        /// both lists up to the PK count.
        /// </summary>
        public override async Task<FKTestResult> FKTest(string pkObjectSchema, string pkObjectName, string pkDatabaseName, string fkObjectSchema, string fkObjectName, string fkDatabaseName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var NotNullCondition = fkColumns.Select(x => QuoteIdentifier(x.Name) + " IS NULL").ToList();
            var pkObjectNameFT = PostgreSqlCommandsHelper.GetObjectName(pkObjectSchema, pkObjectName);
            var fkObjectNameFT = PostgreSqlCommandsHelper.GetObjectName(fkObjectSchema, fkObjectName);
            var pkColumnNamesFT = string.Join(",", pkColumns.Select(x => AddCasting(x)));
            var fkColumnNamesFTA = string.Join(",", fkColumns.Select(x => "\"fk\"." + AddCasting(x)));
            var pkColumnNamesFTA = string.Join(",", pkColumns.Select(x => "\"pk\"." + AddCasting(x)));
            // Only the first primary key column is passed as PK_COLUMN_NAME. An empty pkColumns
            // list throws ArgumentException here through AddCasting.
            var pkColumnNameFT = AddCasting(pkColumns.FirstOrDefault());

            //build in conditions
            List<string> joinConditions = new List<string>();

            // Both sides of each pair are compared as varchar, so an integer 1 and a text '1'
            // match. With the pairs (a, x) and (b, y), JOIN becomes "fk"."a"::varchar =
            // "pk"."x"::varchar AND "fk"."b"::varchar = "pk"."y"::varchar.
            for (int i = 0; i < pkColumns.Count; i++)
            {
                joinConditions.Add("\"fk\"." + AddCasting(fkColumns[i]) + " = \"pk\"." + AddCasting(pkColumns[i]));
            }

            // execute command
            var command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("PK_OBJECT_NAME", pkObjectNameFT)
                .AddCustomParameter("FK_OBJECT_NAME", fkObjectNameFT)
                .AddCustomParameter("PK_COLUMN_NAMES", pkColumnNamesFT)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnNamesFTA)
                .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pkColumnNamesFTA)
                .AddCustomParameter("PK_COLUMN_NAME", pkColumnNameFT)
                .AddCustomParameter("NULLS", string.Join(" OR ", NotNullCondition))
                .AddCustomParameter("JOIN", string.Join(" AND ", joinConditions));

            Stopwatch stopwatch = new();

            try
            {
                stopwatch.Start();
                return await command.ExecuteForObjectAsync<InitializableFKTestResult>(cancellationToken);   
            }
            catch (Exception ex) when (ex.InnerException is PostgresException npgsqlEx && (npgsqlEx.SqlState == "28000" || npgsqlEx.SqlState == "28P01"))
            {
                // SQLSTATE 28000 (invalid authorization specification) and 28P01 (invalid
                // password), when found as the inner exception, are returned as a result with
                // AuthorizationError set instead of being thrown. Any other failure propagates.
                return new FKTestResult
                {
                    FKTest = "Authorization error",
                    AuthorizationError = true,
                    HandledException = npgsqlEx
                };
            }
        }
        #endregion

        #region FKFailList

        public override async Task<FailResult> FKFailList(string pkDatabaseName, string pkObjectSchema, string pkObjectName, string fkDatabaseName, string fkObjectSchema, string fkObjectName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // The check runs before the positional join so that every FK column has a PK partner.
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }
            // Because the IS NOT NULL tests are ORed, an FK row is checked when at least one key
            // column has a value. Rows whose key columns are all null are left out.
            var NotNullCondition = fkColumns.Select(x => "\"fk\"." + QuoteIdentifier(x.Name) + " is not null").ToList();
            var pkObjectNameFF = PostgreSqlCommandsHelper.GetObjectName(pkObjectSchema, pkObjectName);
            var fkObjectNameFF = PostgreSqlCommandsHelper.GetObjectName(fkObjectSchema, fkObjectName);
            var columnNamesFI = string.Join(", ", fkColumns.Select(x => QuoteIdentifier(x.Name)));
            var columnNamesFF = string.Join(",", fkColumns.Select(x => "\"fk\"." + AddCasting(x)));
            // Concatenates the cast FK columns into one text value separated by commas, so the key
            // values 1 and 2 show as 1,2.
            var columnNamesFV = string.Join("|| ',' ||", fkColumns.Select(x => "fk." + AddCasting(x)));
            var pkColumnNameFF = AddCasting(pkColumns.FirstOrDefault());

            //build in conditions
            List<string> joinConditions = new List<string>();

            for (int i = 0; i < pkColumns.Count; i++)
            {
                joinConditions.Add("\"fk\"." + AddCasting(fkColumns[i]) + " = \"pk\"." + AddCasting(pkColumns[i]));
            }

            return await GetCommand(MethodName.GetMethodName(), transaction)
           .AddCustomParameter("PK_OBJECT_NAME", pkObjectNameFF)
           .AddCustomParameter("FK_OBJECT_NAME", fkObjectNameFF)
           .AddCustomParameter("FK_COLUMN_NAMES", AddCasting(columnNamesFI))
           .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", columnNamesFF)
           .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_VARCHAR", columnNamesFV)
           .AddCustomParameter("PK_COLUMN_NAME", pkColumnNameFF)
           .AddCustomParameter("JOIN", string.Join(" AND ", joinConditions))
           .AddCustomParameter("NOT_NULLS", string.Join(" OR ", NotNullCondition))
           .ExecuteForObjectAsync<InitializableFailResultFK>(cancellationToken);
        }

        /// <summary>
        /// Every command is created on Connection and gets the configured CommandsTimeout, in
        /// seconds.
        /// </summary>
        public override DbCommand CreateCommand(string commandText, DbTransaction transaction = null)
        {
            NpgsqlCommand command = Connection.CreateCommand();
            command.CommandText = commandText;
            command.CommandTimeout = ConfigurationData.CommandsTimeout;

            return command;

        }

        /// <summary>
        /// Turns a name into a single-quoted SQL literal. A name without a quote is wrapped as it
        /// is, so s.t becomes 's.t'.
        /// </summary>
        public string EscapeSingleQuote(string objectName)
        {
            if (objectName.Contains('\''))
            {
                // A name that contains a quote becomes an escape-string literal, with backslashes
                // doubled and each quote written as \', so a'b becomes E'a\'b'.
                return $"E'{objectName.Replace("\\", "\\\\").Replace("'", "\\'")}'";
            }
            else
            {
                return $"'{objectName}'";
            }
        }

        #endregion
    }
}
