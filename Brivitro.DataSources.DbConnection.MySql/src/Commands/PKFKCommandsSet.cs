/*
 * Runs MySQL primary-key and foreign-key checks. Each method builds SQL text fragments from column
 * and table names, such as backtick-quoted identifiers, null tests and join conditions. It then
 * fetches a command from the base class under a name derived from the calling method, attaches the
 * fragments as custom parameters, and maps the single result onto an initializable result object.
 * The foreign-key methods pair primary-key and foreign-key columns by list position, so both lists
 * must have the same count.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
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
using MySqlConnector;

namespace Brivitro.DataSources.DbConnection.MySql.Commands;

public class PKFKCommandsSet(ConfigurationDataBase configurationData, object? connection = null)
    : PKFKTestsCommandsSetBase<MySqlConnection>(configurationData, connection)
{
    /// <summary>
    /// Doubles each backtick so a name stays inside one backtick-quoted identifier; for example a`b
    /// becomes a``b and is wrapped as `a``b`. Null stays null.
    /// </summary>
    private static string? Escape(string? name) => name?.Replace("`", "``");

    public override async Task<string> CheckColumnType(string? objectDatabase, string? objectName, string columnName,
        CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        try
        {
            // The command is looked up by a name derived from this method, and the table, column
            // and schema values are attached as custom parameters.
            return await GetCommand(MethodName.GetMethodName(nameof(CheckColumnType)), transaction)
                .AddCustomParameter("TABLE_NAME", objectName)
                .AddCustomParameter("COLUMN_NAME", columnName)
                .AddCustomParameter("TABLE_SCHEMA", objectDatabase)
                .ExecuteScalarManagedAsync<string>(cancellationToken);
        }
        catch
        {
            // Any failure, including cancellation, is returned as null instead of being thrown, so
            // callers must treat null as an unknown type.
            return null;
        }
    }

    public override async Task<PKTestResult> PKTest(string objectSchema, string objectName,
        List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        // Builds one IS NULL test per key column; they are joined with OR below. For columns a and
        // b the result is `a` IS NULL OR `b` IS NULL, which matches a row when any key column is
        // null.
        List<string> nulls = columns.Select(x => "`" + Escape(x.Name) + "` IS NULL").ToList();
        // Unqualified comma-separated key list, for example `a`,`b`.
        string by = string.Join(",", columns.Select(x => "`" + Escape(x.Name) + "`"));
        // The table reference is built as `schema`.`table`, with each part escaped separately.
        return await GetCommand(MethodName.GetMethodName(nameof(PKTest)), transaction)
            .AddCustomParameter("OBJECT_NAME", $"`{Escape(objectSchema)}`.`{Escape(objectName)}`")
            .AddCustomParameter("COLUMN_NAMES", by)
            .AddCustomParameter("OR_NULLS", string.Join(" OR ", nulls))
            .ExecuteForObjectAsync<InitializablePKTestResult>(cancellationToken);
    }

    public override async Task<FailResult> PKFailList(string objectSchema, string objectName,
        List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        List<string> nulls = columns.Select(x => "`" + Escape(x.Name) + "` IS NULL").ToList();
        string by = string.Join(",", columns.Select(x => "`" + Escape(x.Name) + "`"));
        // Same column list with the pk. alias prefix, for template parts that refer to the table
        // through that alias.
        string aliased = string.Join(",", columns.Select(x => "pk.`" + Escape(x.Name) + "`"));
        return await GetCommand(MethodName.GetMethodName(nameof(PKFailList)), transaction)
            .AddCustomParameter("OBJECT_NAME", $"`{Escape(objectSchema)}`.`{Escape(objectName)}`")
            .AddCustomParameter("COLUMN_NAMES", by)
            .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", aliased)
            .AddCustomParameter("OR_NULLS", string.Join(" or ", nulls))
            .ExecuteForObjectAsync<InitializableFailResultPK>(cancellationToken);
    }

    public override async Task<FKTestResult> FKTest(string pkObjectSchema, string pkObjectName, string pkDatabaseName,
        string fkObjectSchema, string fkObjectName, string fkDatabaseName,
        List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken,
        DbTransaction transaction = null)
    {
        // Columns are matched by index in the join below, so unequal counts cannot be paired.
        if (pkColumns.Count != fkColumns.Count)
        {
            throw new ArgumentException("Different number of columns");
        }

        // An empty list is rejected here, since it would give an empty join condition and no first
        // column.
        if (!pkColumns.Any())
        {
            throw new ArgumentException("No columns");
        }

        // The null tests apply to the foreign-key columns, unqualified.
        List<string> nulls = fkColumns.Select(x => "`" + Escape(x.Name) + "` IS NULL").ToList();
        string fk = string.Join(",", fkColumns.Select(x => "fk.`" + Escape(x.Name) + "`"));
        string pk = string.Join(",", pkColumns.Select(x => "pk.`" + Escape(x.Name) + "`"));
        string pkNames = string.Join(",", pkColumns.Select(x => "`" + Escape(x.Name) + "`"));
        // Only the first element is passed on, as PK_COLUMN_NAME_ALIAS.
        List<string> firstJoins = pkColumns.Select(x => "pk.`" + Escape(x.Name) + "`").ToList();


        // Both table references are qualified by the database-name arguments; the schema arguments
        // are not read in this method.
        string fkTableName = $"`{Escape(fkDatabaseName)}`.`{Escape(fkObjectName)}`";
        string pkTableName = $"`{Escape(pkDatabaseName)}`.`{Escape(pkObjectName)}`";
        List<string> joins = new();
        // Pairs columns by position; for pk (id) and fk (parent_id) this yields pk.`id` =
        // fk.`parent_id`, and several pairs are joined with AND.
        for (int i = 0; i < pkColumns.Count; i++)
        {
            joins.Add($"pk.`{Escape(pkColumns[i].Name)}` = fk.`{Escape(fkColumns[i].Name)}`");
        }

        return await GetCommand(MethodName.GetMethodName(nameof(FKTest)), transaction)
            .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fk)
            .AddCustomParameter("PK_COLUMN_NAME_ALIAS", firstJoins.FirstOrDefault())
            .AddCustomParameter("PK_COLUMN_NAMES_ALIAS", pk)
            .AddCustomParameter("FK_OBJECT_NAME", fkTableName)
            .AddCustomParameter("PK_OBJECT_NAME", pkTableName)
            .AddCustomParameter("PK_COLUMN_NAMES", pkNames)
            .AddCustomParameter("NULLS", string.Join(" OR ", nulls))
            .AddCustomParameter("JOIN", string.Join(" AND ", joins))
            .ExecuteForObjectAsync<InitializableFKTestResult>(cancellationToken);
    }

    public override async Task<FailResult> FKFailList(string pkDatabaseName, string pkObjectSchema, string pkObjectName,
        string fkDatabaseName, string fkObjectSchema,
        string fkObjectName, List<PKFKColumn> fkColumns,
        List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null)
    {
        // Unlike FKTest, this method has no empty-list check, so empty lists give an empty join
        // and a null PK_COLUMN_NAME.
        if (pkColumns.Count != fkColumns.Count)
        {
            throw new ArgumentException("Different number of columns");
        }

        // Each test is qualified with the fk alias and uses IS NOT NULL; joined with OR, they
        // select foreign-key rows where at least one key column has a value.
        List<string> nulls = fkColumns.Select(x => "fk.`" + Escape(x.Name) + "` IS NOT NULL").ToList();
        string fk = string.Join(",", fkColumns.Select(x => "fk.`" + Escape(x.Name) + "`"));
        // Casts each foreign-key column to CHAR, so values of any column type come back as text.
        string alias = string.Join(",", fkColumns.Select(x => "CAST(fk.`" + Escape(x.Name) + "` as CHAR)"));
        List<string> firstJoins = pkColumns.Select(x => "pk.`" + Escape(x.Name) + "`").ToList();
        string fkNames = string.Join(",", fkColumns.Select(x => "`" + Escape(x.Name) + "`"));

        string fkTableName = $"`{Escape(fkDatabaseName)}`.`{Escape(fkObjectName)}`";
        string pkTableName = $"`{Escape(pkDatabaseName)}`.`{Escape(pkObjectName)}`";
        List<string> joins = new();
        for (int i = 0; i < pkColumns.Count; i++)
        {
            // Same positional pairing as in FKTest, using the pk and fk aliases.
            joins.Add($"pk.`{Escape(pkColumns[i].Name)}` = fk.`{Escape(fkColumns[i].Name)}`");
        }

        return await GetCommand(MethodName.GetMethodName(nameof(FKFailList)), transaction)
            .AddCustomParameter("FK_COLUMN_NAMES_ALIAS_VARCHAR", alias)
            .AddCustomParameter("FK_COLUMN_NAMES", fkNames)
            .AddCustomParameter("FK_OBJECT_NAME", fkTableName)
            .AddCustomParameter("PK_OBJECT_NAME", pkTableName)
            .AddCustomParameter("PK_COLUMN_NAME", firstJoins.FirstOrDefault())
            .AddCustomParameter("FK_COLUMN_NAMES_ALIAS", fk)
            .AddCustomParameter("JOIN", string.Join(" AND ", joins))
            .AddCustomParameter("NOT_NULLS", string.Join(" OR ", nulls))
            .ExecuteForObjectAsync<InitializableFailResultFK>(cancellationToken);
    }
}
