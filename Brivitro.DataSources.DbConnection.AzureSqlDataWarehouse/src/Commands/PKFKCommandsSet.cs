/*
 * Builds SQL text for primary-key and foreign-key checks and runs it through commands inherited
 * from the SQL Server PK/FK command set. Each test method turns its column lists into bracketed
 * lists joined by commas or operators, passes them to GetCommand as named custom parameters, and
 * maps the result onto an Initializable result type. Geography and geometry columns, and join
 * columns whose two sides have different types, are wrapped in TRY_CONVERT to VARCHAR(MAX) by the
 * UpcastIfNecessary overloads. All helpers are static and share only the read-only list of types.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Commands
{
    public class PKFKCommandsSet : SqlServer.Commands.PKFKCommandsSet
    {
        /// <summary>
        /// Matched case-insensitively with the invariant culture. Any match forces a VARCHAR(MAX)
        /// conversion, even when both join sides have the same type.
        /// </summary>
        private static readonly string[] varcharCastRequired = new[] { "geography", "geometry" };
        /// <summary>
        /// Maps 'datetime' or 'date', in any letter case, to style 126 and every other type to 0;
        /// the value becomes the third argument of TRY_CONVERT. Through the single-type overload
        /// the result is always 0, because only geography and geometry reach it there. A non-zero
        /// style needs a datetime or date foreign-key type joined to a primary key of a different
        /// type.
        /// </summary>
        private static int ConvertStyle(string type)
        {
            if (string.Equals(type, "datetime", StringComparison.OrdinalIgnoreCase)
                || string.Equals(type, "date", StringComparison.OrdinalIgnoreCase))
            {
                return 126;
            }
            return 0;
        }
        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection)
        {
        }

        /// <summary>
        /// Any exception, including cancellation, is swallowed and gives null. A null scalar also
        /// gives null, so callers cannot tell a failed lookup from a missing one.
        /// </summary>
        public override async Task<string> CheckColumnType(string objectSchema, string objectName, string columnName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("TABLE_SCHEMA", objectSchema)
                    .AddCustomParameter("TABLE_NAME", objectName)
                    .AddCustomParameter("COLUMN_NAME", columnName)
                    .ExecuteScalarManagedAsync<string>(cancellationToken);
            }
            catch
            {
                // ignore, cannot check
            }
            return null;
        }
        public override async Task<PKTestResult> PKTest(
            string objectSchema,
            string objectName,
            List<PKFKColumn> columns,
            CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            // One null test per key column, later joined with ' or '. For example, columns A and B
            // give '[A] is null or [B] is null'.
            var pkNulls = columns.Select(x => $"[{x.Name}] is null").ToList();
            var base_OBJECT_NAME = SqlServerQueryBuilderHelpers.GetObjectNameFormatted(objectSchema, objectName);
            // Each column keeps its own name as alias even when converted. For example, a geometry
            // column Shape becomes 'TRY_CONVERT(VARCHAR(MAX), [Shape], 0) as [Shape]'.
            var base_COLUMN_NAMES = string.Join(",", columns.Select(x => $"{(UpcastIfNecessary($"[{x.Name}]", x.Type))} as [{x.Name}]"));
            // The same expressions without aliases, so geography and geometry values are grouped
            // by their converted text.
            var base_COLUMN_NAMES_GROUP = string.Join(",", columns.Select(x => UpcastIfNecessary($"[{x.Name}]", x.Type)));
            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("OBJECT_NAME", base_OBJECT_NAME)
                .AddCustomParameter("COLUMN_NAMES", base_COLUMN_NAMES)
                .AddCustomParameter("COLUMN_NAMES_GROUP", base_COLUMN_NAMES_GROUP)
                .AddCustomParameter("OR_NULLS", string.Join(" or ", pkNulls))
                .ExecuteForObjectAsync<InitializablePKTestResult>(cancellationToken);
        }
        public override async Task<FailResult> PKFailList(
            string objectSchema,
            string objectName,
            List<PKFKColumn> columns,
            CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            var pkNulls = columns.Select(x => $"[{x.Name}] is null").ToList();
            var base_OBJECT_NAME = SqlServerQueryBuilderHelpers.GetObjectNameFormatted(objectSchema, objectName);
            // Plain bracketed names with no conversion, unlike the grouped and aliased lists
            // below.
            var base_COLUMN_NAMES = string.Join(",", columns.Select(x => $"[{x.Name}]"));
            var base_COLUMN_NAMES_GROUP = string.Join(",", columns.Select(x => UpcastIfNecessary($"[{x.Name}]", x.Type)));
            // Each column is qualified with [pk] and aliased back to its bare name. For example,
            // an int column Id gives '[pk].[Id] as [Id]'.
            var base_PK_COLUMN_NAMES_ALIAS = string.Join(",", columns.Select(x => $"{UpcastIfNecessary($"[pk].[{x.Name}]", x.Type)} as [{x.Name}]"));
            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("OBJECT_NAME", base_OBJECT_NAME)
                .AddCustomParameter("COLUMN_NAMES", base_COLUMN_NAMES)
                .AddCustomParameter("COLUMN_NAMES_GROUP", base_COLUMN_NAMES_GROUP)
                .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", base_PK_COLUMN_NAMES_ALIAS)
                .AddCustomParameter("NULLS", string.Join(" OR ", pkNulls))
                .ExecuteForObjectAsync<InitializableFailResultPK>(cancellationToken);
        }
        public override async Task<FKTestResult> FKTest(
            string pkObjectSchema,
            string pkObjectName,
            string pkDatabaseName,
            string fkObjectSchema,
            string fkObjectName,
            string fkDatabaseName,
            List<PKFKColumn> fkColumns,
            List<PKFKColumn> pkColumns,
            CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            // Columns pair by position, so both lists must be the same length. The check runs
            // before any SQL text is built.
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }
            // The list must not be empty because PK_COLUMN_NAME_ALIAS below reads the first
            // primary-key column.
            if (!pkColumns.Any())
            {
                throw new ArgumentException("No columns");
            }
            // Null tests use unqualified foreign-key column names, converted where the type needs
            // it.
            var fkNulls = fkColumns.Select(x => UpcastIfNecessary($"[{x.Name}]", x.Type) + " is null").ToList();
            var base_PK_OBJECT_NAME = SqlServerQueryBuilderHelpers.GetObjectName(pkDatabaseName, pkObjectSchema, pkObjectName);
            var base_FK_OBJECT_NAME = SqlServerQueryBuilderHelpers.GetObjectName(fkDatabaseName, fkObjectSchema, fkObjectName);
            var base__COLUMN_NAMES = string.Join(",", fkColumns.Select(x => $"[fk].[{x.Name}]"));
            // Holds the same text as PK_COLUMN_NAMES_GROUP below.
            var base_PK_COLUMN_NAMES = string.Join(",", pkColumns.Select(x => UpcastIfNecessary($"[{x.Name}]", x.Type)));
            var base_PK_COLUMN_NAMES_GROUP = string.Join(",", pkColumns.Select(x => UpcastIfNecessary($"[{x.Name}]", x.Type)));
            var base_FK_COLUMN_NAMES_ALIAS_GROUP = string.Join(",", fkColumns.Select(x => UpcastIfNecessary($"[fk].[{x.Name}]", x.Type)));
            var base_PK_COLUMN_NAMES_ALIAS = string.Join(",", pkColumns.Select(x => UpcastIfNecessary($"[pk].[{x.Name}]", x.Type)));
            var base_PK_COLUMN_NAME_ALIAS = UpcastIfNecessary($"[pk].[{pkColumns.First().Name}]", pkColumns.First().Type);
            var base_JOIN_NAMES = new List<string>();
            // Both sides of a join pair get the same foreign and primary type pair, so both sides
            // are converted or neither is. For example, fk Id int with pk Id bigint gives
            // 'TRY_CONVERT(VARCHAR(MAX), [fk].[Id], 0) = TRY_CONVERT(VARCHAR(MAX), [pk].[Id], 0)'.
            // The pairs are joined with ' AND '.
            for (int i = 0; i < pkColumns.Count; i++)
            {
                base_JOIN_NAMES.Add($"{UpcastIfNecessary($"[fk].[{fkColumns[i].Name}]", fkColumns[i].Type, pkColumns[i].Type)} = {UpcastIfNecessary($"[pk].[{pkColumns[i].Name}]", fkColumns[i].Type, pkColumns[i].Type)}");
            }

            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("PK_OBJECT_NAME", base_PK_OBJECT_NAME)
                .AddCustomParameter("FK_OBJECT_NAME", base_FK_OBJECT_NAME)
                .AddCustomParameter("FK_COLUMN_NAMES", base__COLUMN_NAMES)
                .AddCustomParameter("PK_COLUMN_NAMES", base_PK_COLUMN_NAMES)
                .AddCustomParameter("PK_COLUMN_NAMES_GROUP", base_PK_COLUMN_NAMES_GROUP)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_GROUP", base_FK_COLUMN_NAMES_ALIAS_GROUP)
                .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", base_PK_COLUMN_NAMES_ALIAS)
                .AddCustomParameter("PK_COLUMN_NAME_ALIAS", base_PK_COLUMN_NAME_ALIAS)
                .AddCustomParameter("NULLS", string.Join(" OR ", fkNulls))
                .AddCustomParameter("JOIN", string.Join(" AND ", base_JOIN_NAMES))
                .ExecuteForObjectAsync<InitializableFKTestResult>(cancellationToken);
        }
        /// <summary>
        /// Each group of arguments takes the database name first, unlike FKTest, which takes schema
        /// and object name first, so callers must keep this order.
        /// </summary>
        public override async Task<FailResult> FKFailList(
            string pkDatabaseName,
            string pkObjectSchema,
            string pkObjectName,
            string fkDatabaseName,
            string fkObjectSchema,
            string fkObjectName,
            List<PKFKColumn> fkColumns,
            List<PKFKColumn> pkColumns,
            CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            // There is no check for empty lists here. Empty lists give empty fragments, and
            // PK_COLUMN_NAME becomes '[]' through FirstOrDefault.
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }
            // Qualified with [fk] and joined with ' OR ', so the condition holds when any
            // foreign-key column has a value.
            var fkNotNulls = fkColumns.Select(x => UpcastIfNecessary($"[fk].[{x.Name}]", x.Type) + " is not null").ToList();
            var base_PK_OBJECT_NAME = SqlServerQueryBuilderHelpers.GetObjectName(pkDatabaseName, pkObjectSchema, pkObjectName);
            var base_FK_OBJECT_NAME = SqlServerQueryBuilderHelpers.GetObjectName(fkDatabaseName, fkObjectSchema, fkObjectName);
            // Only this list doubles single quotes in names. For example, a column named O'Key
            // becomes [O''Key].
            var base_FK_COLUMN_NAMES = string.Join(",", fkColumns.Select(x => $"[{x.Name.Replace("'", "''")}]"));
            var base_FK_COLUMN_NAMES_ALIAS = string.Join(",", fkColumns.Select(x =>
                $"{UpcastIfNecessary($"[fk].[{x.Name}]", x.Type)}"));
            // The same qualified names with no conversion at all.
            var base_FK_COLUMN_NAMES_ALIAS_VARCHAR = string.Join(",", fkColumns.Select(x => $"[fk].[{x.Name}]"));

            var base_JOIN_NAMES = new List<string>();
            // Same positional pairing and both-or-neither conversion as in FKTest.
            for (int i = 0; i < pkColumns.Count; i++)
            {
                base_JOIN_NAMES.Add($"{UpcastIfNecessary($"[fk].[{fkColumns[i].Name}]", fkColumns[i].Type, pkColumns[i].Type)} = {UpcastIfNecessary($"[pk].[{pkColumns[i].Name}]", fkColumns[i].Type, pkColumns[i].Type)}");
            }

            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("PK_OBJECT_NAME", base_PK_OBJECT_NAME)
                .AddCustomParameter("FK_OBJECT_NAME", base_FK_OBJECT_NAME)
                .AddCustomParameter("FK_COLUMN_NAMES", base_FK_COLUMN_NAMES)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", base_FK_COLUMN_NAMES_ALIAS)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_VARCHAR", base_FK_COLUMN_NAMES_ALIAS_VARCHAR)
                .AddCustomParameter("PK_COLUMN_NAME", $"[{pkColumns.FirstOrDefault()?.Name}]")
                .AddCustomParameter("JOIN", string.Join(" AND ", base_JOIN_NAMES))
                .AddCustomParameter("NOT_NULLS", string.Join(" OR ", fkNotNulls))
                .ExecuteForObjectAsync<InitializableFailResultFK>(cancellationToken);
        }

        /// <summary>
        /// Converts only geography and geometry expressions and returns every other expression
        /// unchanged. For example, ('[pk].[Shape]', 'geometry') gives 'TRY_CONVERT(VARCHAR(MAX),
        /// [pk].[Shape], 0)'.
        /// </summary>
        private static string UpcastIfNecessary(string expr, string type)
        {
            if (varcharCastRequired.Contains(type, StringComparer.InvariantCultureIgnoreCase))
            {
                return TryConvertAsVarchar(expr, ConvertStyle(type));
            }
            return expr;
        }

        /// <summary>
        /// Also converts when the two types differ. That comparison is exact and case-sensitive, so
        /// 'int' against 'INT' converts too, and the style comes from the first type only.
        /// </summary>
        private static string UpcastIfNecessary(string expr, string type, string type2)
        {
            if (varcharCastRequired.Contains(type, StringComparer.InvariantCultureIgnoreCase) || type != type2)
            {
                return TryConvertAsVarchar(expr, ConvertStyle(type));
            }
            return expr;
        }

        /// <summary>
        /// In SQL Server, TRY_CONVERT yields NULL instead of raising an error when a value cannot
        /// be converted.
        /// </summary>
        private static string TryConvertAsVarchar(string expr, int style)
        {
            return $"TRY_CONVERT(VARCHAR(MAX), {expr}, {style})";
        }
    }
}
