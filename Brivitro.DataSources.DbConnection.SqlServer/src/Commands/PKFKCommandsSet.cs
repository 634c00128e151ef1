/*
 * Builds SQL Server text for primary-key and foreign-key tests on table columns and runs it
 * through named command templates. Each public method quotes column names with SqlCommandBuilder
 * and wraps columns of awkward types in TRY_CONVERT to VARCHAR(MAX). It then joins the pieces into
 * comma, OR or AND lists and passes each list under a fixed key to the command fetched for that
 * method. The command's result is read into an initializable result model. The foreign-key methods
 * pair key columns by list position, so both lists must be in matching order.
 */
namespace Brivitro.DataSources.DbConnection.SqlServer.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Brivitro.DataSources.Base.Exceptions;
    using Brivitro.DataSources.Base.Models;
    using Brivitro.DataSources.Base.PKFKTester.Model;
    using Brivitro.DataSources.QueryBuilders;
    using Brivitro.DataSources.DbConnection.Configuration;
    using Brivitro.DataSources.DbConnection.Support.Extensions;
    using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
    using Microsoft.Data.SqlClient;
    using Brivitro.DataSources.DbConnection.Support.Tools;
    using Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model;

    public class PKFKCommandsSet :
        Brivitro.DataSources.DbConnection.Commands.DataProfiling.PKFKTestsCommandsSetBase<SqlConnection>
    {
        /// <summary>
        /// Most of these types (xml, text, ntext, image, geography, geometry) cannot be compared or
        /// grouped by SQL Server in native form, so UpcastIfNecessary turns them into VARCHAR(MAX).
        /// </summary>
        private static readonly string[] varcharCastRequired = { "xml", "image", "text", "ntext", "geography", "hierarchyid", "geometry" };
        /// <summary>
        /// Image is checked before the varchar list, so it always takes the two-step VARBINARY then
        /// VARCHAR conversion, even though it is also listed above.
        /// </summary>
        private static readonly string[] binaryCastRequired = { "image" };
        /// <summary>
        /// Style 126 is the ISO 8601 CONVERT style, so date values become stable text such as
        /// 2020-01-31T00:00:00. Only the exact type names datetime and date match, ignoring case;
        /// datetime2 or smalldatetime get style 0.
        /// </summary>
        private static int ConvertStyle(string type)
        {
            return string.Equals(type, "datetime", StringComparison.OrdinalIgnoreCase) || string.Equals(type, "date", StringComparison.OrdinalIgnoreCase)
                ? 126
                : 0;
        }
        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) :
            base(configurationData, connection)
        { }

        /// <summary>
        /// Returns the scalar string the template yields for one column. Any failure, including
        /// cancellation, comes back as null, so callers cannot tell an error from a missing column.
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
                // ignored
                return null;
            }
        }

        public override async Task<PKTestResult> PKTest(string objectSchema, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var builder = new SqlCommandBuilder();
            // The null checks use the plain quoted name without any cast, unlike PKFailList below.
            var nulls = columns.Select(x => $"{builder.QuoteIdentifier(x.Name)} is null").ToList();
            var objectNameFormatted = SqlServerQueryBuilderHelpers.GetObjectNameFormatted(objectSchema, objectName);
            // Each column appears as its converted expression aliased back to its quoted name. For
            // example, ntext column Notes becomes TRY_CONVERT(VARCHAR(MAX), [Notes], 0) as
            // [Notes], and int column Id stays [Id] as [Id].
            var columnNames = string.Join(",",
                columns.Select(x =>
                    $"{UpcastIfNecessary(builder.QuoteIdentifier(x.Name) ?? "", x.Type)} as {builder.QuoteIdentifier(x.Name)}"));
            var columnNamesGroup = string.Join(",",
                columns.Select(x => UpcastIfNecessary(builder.QuoteIdentifier(x.Name) ?? "", x.Type)));

            // NULLS is joined with " or ", so a row counts if any key column is null.
            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("OBJECT_NAME", objectNameFormatted)
                .AddCustomParameter("COLUMN_NAMES", columnNames)
                .AddCustomParameter("COLUMN_NAMES_GROUP", columnNamesGroup)
                .AddCustomParameter("NULLS", string.Join(" or ", nulls))
                .ExecuteForObjectAsync<InitializablePKTestResult>(cancellationToken);
        }

        public override async Task<FailResult> PKFailList(string objectSchema, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            var builder = new SqlCommandBuilder();
            // Plain quoted names with no conversion, unlike the grouping list.
            var columnNames = string.Join(",", columns.Select(x => builder.QuoteIdentifier(x.Name) ?? ""));
            var objectNameFormatted = SqlServerQueryBuilderHelpers.GetObjectNameFormatted(objectSchema, objectName);
            // Here the null test is applied to the converted expression, e.g.
            // TRY_CONVERT(VARCHAR(MAX), [Doc], 0) is null for an xml column.
            var nulls = columns.Select(x =>
                $"{UpcastIfNecessary(builder.QuoteIdentifier(x.Name) ?? "", x.Type)} is null").ToList();
            var columnNamesGroup = string.Join(",",
                columns.Select(x => UpcastIfNecessary(builder.QuoteIdentifier(x.Name) ?? "", x.Type)));
            // Same conversions as the grouping list, but read from the [pk] alias that the
            // template must define.
            var pkColumnAliases = string.Join(",",
                columns.Select(x =>
                    $"{UpcastIfNecessary($"[pk].{builder.QuoteIdentifier(x.Name)}", x.Type)} as {builder.QuoteIdentifier(x.Name)}"));

            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("OBJECT_NAME", objectNameFormatted)
                .AddCustomParameter("COLUMN_NAMES", columnNames)
                .AddCustomParameter("COLUMN_NAMES_GROUP", columnNamesGroup)
                .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pkColumnAliases)
                .AddCustomParameter("NULLS", string.Join(" or ", nulls))
                .ExecuteForObjectAsync<InitializableFailResultPK>(cancellationToken);
        }

        /// <summary>
        /// Column lists are matched by index: fkColumns[i] is joined to pkColumns[i]. GetObjectName
        /// also receives the database name, unlike the PK methods.
        /// </summary>
        public override async Task<FKTestResult> FKTest(string pkObjectSchema, string pkObjectName,
            string pkDatabaseName, string fkObjectSchema, string fkObjectName, string fkDatabaseName,
            List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            // Both checks run before any SQL is built; with empty lists the First() calls below
            // would throw.
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }
            if (!pkColumns.Any())
            {
                throw new ArgumentException("No columns");
            }

            var builder = new SqlCommandBuilder();
            // Only foreign-key columns are tested for null, joined with " OR ".
            var nulls = fkColumns
                .Select(x => $"{builder.QuoteIdentifier(x.Name)} IS NULL")
                .ToList();
            var pkObjectNameFormatted = SqlServerQueryBuilderHelpers.GetObjectName(pkDatabaseName, pkObjectSchema, pkObjectName);
            var fkObjectNameFormatted = SqlServerQueryBuilderHelpers.GetObjectName(fkDatabaseName, fkObjectSchema, fkObjectName);
            var fkColumnAliases = string.Join(",",
                fkColumns.Select(x =>
                    $"{UpcastIfNecessary($"[fk].{builder.QuoteIdentifier(x.Name)}", x.Type)} as {builder.QuoteIdentifier(x.Name)}"));
            var pkColumnAliases = string.Join(",",
                pkColumns.Select(x => UpcastIfNecessary($"[pk].{builder.QuoteIdentifier(x.Name)}", x.Type)));
            var aliases = string.Join(",",
                pkColumns.Select(x =>
                    $"{UpcastIfNecessary(builder.QuoteIdentifier(x.Name) ?? "", x.Type)} as {builder.QuoteIdentifier(x.Name)}"));
            var pkColumnGroupBy = string.Join(",",
                pkColumns.Select(x => UpcastIfNecessary(builder.QuoteIdentifier(x.Name) ?? "", x.Type)));
            // Despite its name, this list is built from the [fk] columns and is sent as
            // FK_COLUMN_NAMES_ALIAS_GROUP.
            var pkColumnGroupAliases = string.Join(",",
                fkColumns.Select(x => UpcastIfNecessary($"[fk].{builder.QuoteIdentifier(x.Name)}", x.Type)));
            // Only the first primary-key column is used for this single-column alias.
            var pkColumnNameAlias
                = UpcastIfNecessary($"[pk].{builder.QuoteIdentifier(pkColumns.First().Name)}",
                    pkColumns.First().Type);
            var joinStatementCollection = new List<string>();
            // Every pair is cast with Upcast, whatever the type, so both sides compare as
            // VARCHAR(MAX). The explicit COLLATE on the pk side takes precedence over both
            // columns' implicit collations, which avoids collation-conflict errors between tables.
            // For two pairs the result is "TRY_CONVERT(VARCHAR(MAX), [fk].[A], 0) =
            // TRY_CONVERT(VARCHAR(MAX), [pk].[X], 0) COLLATE DATABASE_DEFAULT AND ..." for the
            // second pair.
            for (var i = 0; i < pkColumns.Count; i++)
            {
                joinStatementCollection.Add(
                    $"{Upcast($"[fk].{builder.QuoteIdentifier(fkColumns[i].Name)}", fkColumns[i].Type)} = {Upcast($"[pk].{builder.QuoteIdentifier(pkColumns[i].Name)}", pkColumns[i].Type)} COLLATE DATABASE_DEFAULT");
            }

            DbCommand command = GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("PK_OBJECT_NAME", pkObjectNameFormatted)
                .AddCustomParameter("FK_OBJECT_NAME", fkObjectNameFormatted)
                .AddCustomParameter("PK_COLUMN_NAMES", aliases)
                .AddCustomParameter("PK_COLUMN_NAMES_GROUP", pkColumnGroupBy)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnAliases)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_GROUP", pkColumnGroupAliases)
                .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pkColumnAliases)
                .AddCustomParameter("PK_COLUMN_NAME_ALIAS", pkColumnNameAlias)
                .AddCustomParameter("NULLS", string.Join(" OR ", nulls))
                .AddCustomParameter("JOIN", string.Join(" AND ", joinStatementCollection));
            // The command text is captured before execution so the wrapped exception below can
            // carry the script that failed.
            var script = command.CommandText;

            try
            {
                return await command.ExecuteForObjectAsync<InitializableFKTestResult>(cancellationToken);
            }
            catch (Exception e) when (e.InnerException is SqlException sqlException && sqlException.Number == 916)
            {
                // Returns an authorization result instead of failing, keeping the original
                // SqlException in HandledException.
                return new FKTestResult()
                {
                    FKTest = "Authorization error",
                    AuthorizationError = true,
                    HandledException = sqlException
                };
            }
            catch (Exception e)
            {
                // Any other exception, cancellation included, is rethrown as PKFKTestException
                // with both column lists, both table names and the script text.
                throw new PKFKTestException(
                    $"Error occurred while testing foreign keys for columns " +
                    $"({string.Join(", ", fkColumns.Select(x => x.Name))}) in table [{fkObjectName}]; " +
                    $"({string.Join(", ", pkColumns.Select(x => x.Name))}) in table [{pkObjectName}]", e, script);
            }
        }

        /// <summary>
        /// Parameter order differs from FKTest: here each database name comes before schema and
        /// object name.
        /// </summary>
        public override async Task<FailResult> FKFailList(string pkDatabaseName, string pkObjectSchema, string pkObjectName, string fkDatabaseName, string fkObjectSchema,
            string fkObjectName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            // Unlike FKTest, empty lists are not rejected here; FirstOrDefault below tolerates an
            // empty pkColumns.
            if (pkColumns.Count != fkColumns.Count)
            {
                throw new ArgumentException("Different number of columns");
            }

            var builder = new SqlCommandBuilder();
            // Selects rows where at least one foreign-key column has a value, joined as NOT_NULL
            // with " OR ".
            var nulls = fkColumns.Select(x => $"[fk].{builder.QuoteIdentifier(x.Name)} IS NOT NULL").ToList();
            var pkObjectNameFormatted = SqlServerQueryBuilderHelpers.GetObjectName(pkDatabaseName, pkObjectSchema, pkObjectName);
            var fkObjectNameFormatted = SqlServerQueryBuilderHelpers.GetObjectName(fkDatabaseName, fkObjectSchema, fkObjectName);
            // Single quotes are doubled so the names can sit inside a SQL string literal, e.g.
            // [O'Brien] becomes [O''Brien].
            var fkColumnNames
                = string.Join(",", fkColumns.Select(x => builder.QuoteIdentifier(x.Name).Replace("'", "''") ?? ""));
            var fkColumnAliases = string.Join(",",
                fkColumns.Select(x => UpcastIfNecessary($"[fk].{builder.QuoteIdentifier(x.Name)}", x.Type)));
            // Unlike the list above, every column is converted to VARCHAR(MAX), whatever its type.
            var fkColumnAliasesVarchar
                = string.Join(",",
                    fkColumns.Select(x => Upcast($"[fk].{builder.QuoteIdentifier(x.Name)}", x.Type)));
            // Only the first primary-key column's quoted name is passed.
            var pkColumnName = builder.QuoteIdentifier(pkColumns.FirstOrDefault()?.Name) ?? "";
            var joinStatementCollection = new List<string>();
            for (var i = 0; i < pkColumns.Count; i++)
            {
                joinStatementCollection.Add(
                    $"{Upcast($"[fk].{builder.QuoteIdentifier(fkColumns[i].Name)}", fkColumns[i].Type)} = {Upcast($"[pk].{builder.QuoteIdentifier(pkColumns[i].Name)}", pkColumns[i].Type)} COLLATE DATABASE_DEFAULT");
            }

            return await GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("PK_OBJECT_NAME", pkObjectNameFormatted)
                .AddCustomParameter("FK_OBJECT_NAME", fkObjectNameFormatted)
                .AddCustomParameter("FK_COLUMN_NAMES", fkColumnNames)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fkColumnAliases)
                .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_VARCHAR", fkColumnAliasesVarchar)
                .AddCustomParameter("PK_COLUMN_NAME", pkColumnName)
                .AddCustomParameter("JOIN", string.Join(" AND ", joinStatementCollection))
                .AddCustomParameter("NOT_NULL", string.Join(" OR ", nulls))
                .ExecuteForObjectAsync<InitializableFailResultFK>(cancellationToken);
        }

        /// <summary>
        /// Always converts to VARCHAR(MAX), adding the VARBINARY step for image. It is used for
        /// join comparisons so both sides end up the same type.
        /// </summary>
        private static string Upcast(string expr, string type)
        {
            if (binaryCastRequired.Contains(type, StringComparer.InvariantCultureIgnoreCase))
            {
                return TryConvertAsVarchar(TryConvertAsVarbinary(expr), ConvertStyle(type));
            }
            return TryConvertAsVarchar(expr, ConvertStyle(type));
        }

        /// <summary>
        /// Converts only types in the two lists and returns the expression unchanged otherwise. For
        /// example, "[Img]" of type image becomes TRY_CONVERT(VARCHAR(MAX),
        /// TRY_CONVERT(VARBINARY(MAX), [Img]), 0).
        /// </summary>
        private static string UpcastIfNecessary(string expr, string type)
        {
            if (binaryCastRequired.Contains(type, StringComparer.InvariantCultureIgnoreCase))
            {
                return TryConvertAsVarchar(TryConvertAsVarbinary(expr), ConvertStyle(type));
            }
            if (varcharCastRequired.Contains(type, StringComparer.InvariantCultureIgnoreCase))
            {
                return TryConvertAsVarchar(expr, ConvertStyle(type));
            }
            return expr;
        }
        /// <summary>
        /// TRY_CONVERT yields NULL instead of raising an error when a value cannot be converted.
        /// </summary>
        private static string TryConvertAsVarchar(string expr, int style)
        {
            return $"TRY_CONVERT(VARCHAR(MAX), {expr}, {style})";
        }
        private static string TryConvertAsVarbinary(string expr)
        {
            return "TRY_CONVERT(VARBINARY(MAX), " + expr + ")";
        }
        /// <summary>
        /// Renders columns as one comma-separated list with nulls shown as a &lt;null&gt; marker.
        /// The sequence is enumerated several times, so it should already be materialized. The
        /// expressions should be character-typed, because + only concatenates strings.
        /// </summary>
        private static string JoinWithCoalesce(IEnumerable<string> columns)
        {
            if (!columns.Any())
            {
                return string.Empty;
            }

            var firstNullReplacement = $"COALESCE({columns.First()}, '<null>')";
            var others = columns.Skip(1);
            if (!others.Any())
            {
                return firstNullReplacement;
            }

            // Each later column is prefixed with ', ' inside COALESCE; since ', ' + NULL is NULL
            // under default settings, a null column falls back to ', <null>'. For [A],[B] the
            // output is COALESCE([A], '<null>'),COALESCE(', ' + [B], ', <null>').
            return $"{firstNullReplacement},{string.Join(",", others.Select(x => $"COALESCE(', ' + {x}, ', <null>')"))}";
        }
    }
}
