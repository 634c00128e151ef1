using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using Parsers;
using Parsers.Domain;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// Shared rules of the data lineage: how scripts are parsed and how parsed names are compared.
/// </summary>
public static class DataFlowHelper
{
    /// <summary>
    /// Deepest nesting of result columns followed when looking for a star.
    /// </summary>
    private const int MaxRecursionLevel = 128;

    /// <summary>
    /// What the lineage of one object is built from: the object itself, its database, and the
    /// tables and columns known there.
    /// </summary>
    public class DbDataForLineage
    {
        public ObjectRow MainObjectRow { get; set; }

        public IImportDatabaseRow DatabaseRow { get; set; }

        public IReadOnlyList<ObjectRow> Tables { get; set; }

        public IReadOnlyList<ColumnRow> Columns { get; set; }
    }

    /// <summary>
    /// Where a script's objects are looked up: the default schema, the documentation of another
    /// database and the dialect; Cancelled when the user gave up choosing them.
    /// </summary>
    public class LineageSourceData
    {
        public LineageSourceData(string schema, DocumentationObject documentationObject, SqlLanguage? sqlDialect, bool cancelled = false)
        {
            Schema = schema;
            DocumentationObject = documentationObject;
            SqlDialect = sqlDialect;
            Cancelled = cancelled;
        }

        public string Schema { get; }

        public DocumentationObject DocumentationObject { get; }

        public SqlLanguage? SqlDialect { get; }

        public bool Cancelled { get; }
    }

    /// <summary>
    /// Makes an interpreter for the script that logs to the shared lineage log; the caller hands
    /// the writer back with LineageLoggerManager.StopUsingLogWriter.
    /// </summary>
    public static SqlInterpreter CreateInterpreter(string script, SqlLanguage sqlLanguage, out LineageLoggerManager.TextWriterWrapper logWriter, string defaultSchema = "")
    {
        logWriter = LineageLoggerManager.GetLogWriter();
        return new SqlInterpreter(script, logWriter.Writer, sqlLanguage, defaultSchema ?? string.Empty);
    }

    /// <summary>
    /// In MySQL a schema is a database, so "db.table" names the database.
    /// </summary>
    public static bool ShouldTreatSchemaAsDatabase(this SqlLanguage sqlLanguage)
    {
        return sqlLanguage == SqlLanguage.MySql;
    }

    /// <summary>
    /// The first table an OUTPUT ... INTO clause writes to; null when it writes to none.
    /// </summary>
    public static ParserTableWrapper IntoTable(Output output, SqlLanguage sqlLanguage)
    {
        var table = output?.IntoTables?.FirstOrDefault();
        return table == null ? null : new ParserTableWrapper(table, sqlLanguage.ShouldTreatSchemaAsDatabase());
    }

    /// <summary>
    /// A star, or a column that only passes a star on (e.g. a result column "t.*").
    /// </summary>
    public static bool IsStarry(Column column, int recursionLevel = 0)
    {
        if (column == null || recursionLevel > MaxRecursionLevel)
        {
            return false;
        }

        if (column.IsStar)
        {
            return true;
        }

        var sourceColumns = column.Source?.Columns;
        return (column.IsResult || column.IsReference)
               && sourceColumns != null
               && sourceColumns.Count == 1
               && IsStarry(sourceColumns[0], recursionLevel + 1);
    }

    /// <summary>
    /// True when there are columns and every one of them is starry.
    /// </summary>
    public static bool AreStarry(IEnumerable<Column> columns)
    {
        var list = columns?.ToList();
        return list != null && list.Count > 0 && list.All(x => IsStarry(x));
    }

    /// <summary>
    /// An empty schema stands for the default schema on either side.
    /// </summary>
    public static bool CompareSchemas(string schema, string otherSchema, string defaultSchema, StringComparison comparison)
    {
        return string.Equals(GetNotEmpty(schema, defaultSchema) ?? string.Empty, GetNotEmpty(otherSchema, defaultSchema) ?? string.Empty, comparison);
    }

    /// <summary>
    /// The first value that is neither null nor empty; null when there is none.
    /// </summary>
    public static string GetNotEmpty(params string[] values)
    {
        return values?.FirstOrDefault(x => !string.IsNullOrEmpty(x));
    }

    /// <summary>
    /// The dialect the parser reads for a database type; null for a type whose scripts it cannot
    /// read.
    /// </summary>
    public static SqlLanguage? GetSqlLanguage(SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        switch (databaseType)
        {
            case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
            case SharedDatabaseTypeEnum.DatabaseType.SQLServerOnline:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSql:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabase:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDatabasePool:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataEdge:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSqlMi:
            case SharedDatabaseTypeEnum.DatabaseType.Azure_SQL_ManagedInstance:
            case SharedDatabaseTypeEnum.DatabaseType.AzureSynapseAnalytics:
            case SharedDatabaseTypeEnum.DatabaseType.Synapse:
                return SqlLanguage.TSql;
            case SharedDatabaseTypeEnum.DatabaseType.Oracle:
            case SharedDatabaseTypeEnum.DatabaseType.Oracle_PDB:
            case SharedDatabaseTypeEnum.DatabaseType.OracleEBS:
            case SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft:
                return SqlLanguage.PlSql;
            case SharedDatabaseTypeEnum.DatabaseType.MySql:
            case SharedDatabaseTypeEnum.DatabaseType.MySql8:
            case SharedDatabaseTypeEnum.DatabaseType.MariaDb:
            case SharedDatabaseTypeEnum.DatabaseType.AuroraMySql:
            case SharedDatabaseTypeEnum.DatabaseType.Percona:
            case SharedDatabaseTypeEnum.DatabaseType.PerconaMySql:
            case SharedDatabaseTypeEnum.DatabaseType.PerconaMySql8:
                return SqlLanguage.MySql;
            case SharedDatabaseTypeEnum.DatabaseType.PostgreSql:
            case SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL:
            case SharedDatabaseTypeEnum.DatabaseType.AzureDatabaseForPostgreSql:
            case SharedDatabaseTypeEnum.DatabaseType.AzurePgSql:
            case SharedDatabaseTypeEnum.DatabaseType.Greenplum:
            case SharedDatabaseTypeEnum.DatabaseType.GreenplumPostgreSQL:
                return SqlLanguage.PostgreSql;
            case SharedDatabaseTypeEnum.DatabaseType.Snowflake:
                return SqlLanguage.Snowflake;
            default:
                return null;
        }
    }

    /// <summary>
    /// The name of the dialect the parser reads for a database type, as stored with the database;
    /// null when it reads none.
    /// </summary>
    public static string GetSqlLanguageString(SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        return GetSqlLanguage(databaseType)?.ToString();
    }
}
