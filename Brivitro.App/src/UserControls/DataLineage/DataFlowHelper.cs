using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.CustomMessageBox;
using Brivitro.App.Data.General;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Model.Data.Common.Objects;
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

    /// <summary>
    /// How names read from scripts are compared with documented names. No dialect the parser reads
    /// tells names apart by case once they are folded (SQL Server, MySQL and Snowflake compare
    /// without case, PostgreSQL and Oracle fold unquoted names), so case is ignored.
    /// </summary>
    public static StringComparison GetNamesComparison(SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        return StringComparison.OrdinalIgnoreCase;
    }

    /// <summary>
    /// In Snowflake every database of an account can be reached from any connection, and each
    /// documentation may have been imported through another host name, so a database a script
    /// names is also looked for among documentations with another host.
    /// </summary>
    public static bool ShouldSearchDatabasesWithAnotherHost(SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        return databaseType == SharedDatabaseTypeEnum.DatabaseType.Snowflake;
    }

    /// <summary>
    /// Interface tables load lineage of many processes at once, so the same column pair may flow
    /// in several of their processes.
    /// </summary>
    public static bool AllowSameColumnsInDifferentProcesses(SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        return SharedDatabaseTypeEnum.IsOneOfInterfaceTablesDatabaseType(databaseType);
    }

    /// <summary>
    /// A procedure or function runs several statements, each its own process, so the same column
    /// pair may flow in more than one of them.
    /// </summary>
    public static bool AllowSameColumnsInDifferentProcesses(SharedObjectTypeEnum.ObjectType? parentObjectType)
    {
        return SharedObjectTypeEnum.IsProcedureLikeObject(parentObjectType);
    }

    /// <summary>
    /// Only documented objects (tables, views, procedures, functions, reports ...) can be dropped
    /// onto a lineage diagram; for anything else the message says why not.
    /// </summary>
    public static bool CanBeDropped(SharedObjectTypeEnum.ObjectType? objectType, ref string message)
    {
        if (SharedObjectTypeEnum.IsRegularObject(objectType))
        {
            return true;
        }

        message = "Only tables, views, procedures, functions and reports can be added to data lineage.";
        return false;
    }

    /// <summary>
    /// The process a flow belongs to: its id once saved, else the id of its process row.
    /// </summary>
    private static int? GetProcessId(DataFlowRow flow)
    {
        return flow?.ProcessId ?? flow?.Process?.Id;
    }

    /// <summary>
    /// Two object flows are the same when they join the same object to the same process in the
    /// same direction.
    /// </summary>
    public static bool IsSameObjectFlow(DataFlowRow flow, DataFlowRow otherFlow)
    {
        if (flow == null || otherFlow == null)
        {
            return false;
        }

        return GetProcessId(flow) == GetProcessId(otherFlow)
               && flow.ObjectId == otherFlow.ObjectId
               && flow.ObjectType == otherFlow.ObjectType
               && string.Equals(flow.Direction, otherFlow.Direction, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The key under which IsSameObjectFlow counts flows as one.
    /// </summary>
    public static (int? ProcessId, int? ObjectId, SharedObjectTypeEnum.ObjectType? ObjectType, string Direction) ObjectFlowDistinctByObject(DataFlowRow flow)
    {
        return (GetProcessId(flow), flow?.ObjectId, flow?.ObjectType, flow?.Direction?.ToUpperInvariant());
    }

    /// <summary>
    /// One end of a column flow: the documented column of a flow object, or its text value when it
    /// has one.
    /// </summary>
    private static (int? ObjectId, SharedObjectTypeEnum.ObjectType? ObjectType, int? ColumnId, string ColumnName, TextValueObject TextValue) GetColumnEnd(DataFlowRow flowRow, int? columnId, string columnName, TextValueObject textValue)
    {
        return textValue != null
            ? (null, null, null, null, textValue)
            : (flowRow?.ObjectId, flowRow?.ObjectType, columnId, columnId == null ? columnName?.ToUpperInvariant() : null, null);
    }

    /// <summary>
    /// The key under which IsSameColumnFlow counts column flows as one; the process is part of it
    /// only when the same columns may flow in different processes.
    /// </summary>
    public static object ColumnFlowDistinctByObject(DataLineageColumnsFlowRow flow, bool allowSameColumnsInDifferentProcesses)
    {
        return (GetColumnEnd(flow?.InflowRow, flow?.InflowColumnId, flow?.InflowColumnName, flow?.InflowTextValueObject),
            GetColumnEnd(flow?.OutflowRow, flow?.OutflowColumnId, flow?.OutflowColumnName, flow?.OutflowTextValueObject),
            allowSameColumnsInDifferentProcesses ? flow?.ProcessRow?.Id : null);
    }

    /// <summary>
    /// Two column flows are the same when they join the same columns (or text values); when the
    /// same columns may flow in different processes, they must belong to the same process too.
    /// </summary>
    public static bool IsSameColumnFlow(DataLineageColumnsFlowRow flow, DataLineageColumnsFlowRow otherFlow, bool allowSameColumnsInDifferentProcesses)
    {
        if (flow == null || otherFlow == null)
        {
            return false;
        }

        return Equals(ColumnFlowDistinctByObject(flow, allowSameColumnsInDifferentProcesses),
            ColumnFlowDistinctByObject(otherFlow, allowSameColumnsInDifferentProcesses));
    }

    /// <summary>
    /// Both flows come from the same place of the script.
    /// </summary>
    public static bool HasSameTextPosition(DataLineageColumnsFlowRow flow, DataLineageColumnsFlowRow otherFlow)
    {
        if (flow == null || otherFlow == null)
        {
            return false;
        }

        return flow.LineFrom == otherFlow.LineFrom
               && flow.LineTo == otherFlow.LineTo
               && flow.CharFrom == otherFlow.CharFrom
               && flow.CharTo == otherFlow.CharTo
               && flow.IndexFrom == otherFlow.IndexFrom
               && flow.IndexTo == otherFlow.IndexTo;
    }

    /// <summary>
    /// Recomputes the line and column of each column flow from its character indexes in the
    /// definition, so they point at the definition as it is shown (lines from 1, columns from 0,
    /// the end column one past the last character). Flows without indexes, or with indexes
    /// outside the definition, are left as they are.
    /// </summary>
    public static void UpdatePositionsInProcesses(string definition, IEnumerable<DataProcessGenerationResult> processes)
    {
        if (string.IsNullOrEmpty(definition) || processes == null)
        {
            return;
        }

        foreach (var column in processes.Where(x => x?.DataProcess?.Columns != null).SelectMany(x => x.DataProcess.Columns))
        {
            if (column.IndexFrom is not { } indexFrom || column.IndexTo is not { } indexTo
                || indexFrom < 0 || indexTo < indexFrom || indexTo >= definition.Length)
            {
                continue;
            }

            (column.LineFrom, column.CharFrom) = GetLineAndColumn(definition, indexFrom);
            var (lineTo, charTo) = GetLineAndColumn(definition, indexTo);
            column.LineTo = lineTo;
            column.CharTo = charTo + 1;
        }
    }

    private static (int Line, int Column) GetLineAndColumn(string text, int index)
    {
        int line = 1;
        int lineStart = 0;
        for (int i = 0; i < index; i++)
        {
            if (text[i] == '\n')
            {
                line++;
                lineStart = i + 1;
            }
        }

        return (line, index - lineStart);
    }

    /// <summary>
    /// The schema a script's unqualified names are in: the one set for the documentation, else the
    /// usual default of its dialect (dbo, public, PUBLIC); Known is false when it is only that
    /// guess or nothing.
    /// </summary>
    public static (string Schema, bool Known) GetDefaultSchema(IImportDatabaseRow databaseRow)
    {
        if (!string.IsNullOrEmpty(databaseRow?.DefaultSchema))
        {
            return (databaseRow.DefaultSchema, true);
        }

        switch (GetSqlLanguage(databaseRow?.Type))
        {
            case SqlLanguage.TSql:
                return ("dbo", false);
            case SqlLanguage.PostgreSql:
                return ("public", false);
            case SqlLanguage.Snowflake:
                return ("PUBLIC", false);
            default:
                return (null, false);
        }
    }

    /// <summary>
    /// An object is parsed when it has a definition and the import is full, or its definition,
    /// the parser version or the documentation's dialect changed since it was last parsed.
    /// </summary>
    public static bool ShouldObjectBeParsed(ObjectRow objectToCheck, string sqlDialect, bool isFullReimport)
    {
        if (string.IsNullOrEmpty(objectToCheck?.Definition))
        {
            return false;
        }

        if (isFullReimport)
        {
            return true;
        }

        return objectToCheck.DefinitionChecksum != objectToCheck.OldDefinitionChecksum
               || objectToCheck.DefinitionParserVersion != StaticData.SqlParserVersion
               || (!string.IsNullOrEmpty(sqlDialect) && !string.Equals(objectToCheck.DefinitionParserSqlDialect, sqlDialect, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Lineage of the objects just imported: each object with a definition that should be parsed
    /// is parsed against the documentation's tables and columns, and its processes are returned.
    /// </summary>
    public static List<DataProcessRow> DefaultDataLineageFromParser(IImportDatabaseRow importDatabaseRow, string defaultSchema, SqlLanguage sqlDialect,
        DataLineageCache dataLineageCache, CancellationToken token, ISynchronizeParameters synchronizeParameters, IImportProgressManager progressManager)
    {
        if (importDatabaseRow?.TableRows == null)
        {
            return new List<DataProcessRow>();
        }

        bool fullImport = synchronizeParameters?.FullImport ?? false;
        var objectRows = importDatabaseRow.TableRows.ToList();
        var rowsToParse = objectRows
            .Where(x => x.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted
                        && ShouldObjectBeParsed(x, sqlDialect.ToString(), fullImport))
            .ToList();
        if (rowsToParse.Count == 0)
        {
            return new List<DataProcessRow>();
        }

        IUnitOfWork unitOfWork = StaticData.UnitOfWork;
        var columns = unitOfWork.Column.GetColumnsForLineageByDatabaseId(importDatabaseRow.IdValue, null).Cast<ColumnRow>().ToList();
        var generator = new DataFlowGenerator("SQL Process", columns, defaultSchema, importDatabaseRow, objectRows,
            dataLineageCache: dataLineageCache, unitOfWork: unitOfWork);
        return generator.Generate(rowsToParse, sqlDialect, token, progressManager).GetAllProcesses();
    }

    /// <summary>
    /// What the lineage of a saved object (table, view, procedure ...) is built from: the object,
    /// its documentation, and the documentation's objects and columns as stored.
    /// </summary>
    public static DbDataForLineage LoadDataForLineage(Brivitro.Model.Data.Common.Interfaces.IExtendedBaseDataObjectWithCustomFields dataObject)
    {
        IUnitOfWork unitOfWork = StaticData.UnitOfWork;
        int databaseId = dataObject.DatabaseId;
        var databaseRow = new DatabaseRow(unitOfWork.Database.GetDataById(databaseId), null);
        var tables = unitOfWork.Table.GetObjectsByDatabaseExtended(databaseId)
            .Select(x => new ObjectRow(x, null, true, false))
            .ToList();
        var columns = unitOfWork.Column.GetColumnsForLineageByDatabaseId(databaseId, null).Cast<ColumnRow>().ToList();

        return new DbDataForLineage
        {
            MainObjectRow = new ObjectRow(dataObject, null, true, false),
            DatabaseRow = databaseRow,
            Tables = tables,
            Columns = columns
        };
    }

    /// <summary>
    /// The dialect of a documentation: the one set for it, else the one its database type is
    /// written in; null when neither is known.
    /// </summary>
    public static SqlLanguage? GetSqlLanguage(int? databaseId, SharedDatabaseTypeEnum.DatabaseType? databaseType)
    {
        if (databaseId is int id && SqlDialectHelper.TryParseSqlDialect(StaticData.UnitOfWork.Database.GetDatabaseSqlDialect(id)) is SqlLanguage setDialect
            && setDialect != SqlLanguage.Unknown)
        {
            return setDialect;
        }

        return GetSqlLanguage(databaseType);
    }

    /// <summary>
    /// The dialect of the documentation with the given id.
    /// </summary>
    public static SqlLanguage? GetSqlLanguage(int documentationId)
    {
        var documentation = StaticData.UnitOfWork.Database.GetDataById(documentationId);
        return GetSqlLanguage(documentationId, SharedDatabaseTypeEnum.StringToType(documentation?.Type));
    }

    /// <summary>
    /// The dialect of the documentation an object belongs to.
    /// </summary>
    public static SqlLanguage? GetSqlLanguage(BaseDataObject dataObject)
    {
        return dataObject == null ? null : GetSqlLanguage(dataObject.DatabaseId);
    }

    /// <summary>
    /// The dialect of the documentation a linked source points to; null when it points to none.
    /// </summary>
    public static SqlLanguage? GetSqlLanguage(int? linkedSourceId)
    {
        return GetSqlLanguage(StaticData.UnitOfWork, linkedSourceId);
    }

    public static SqlLanguage? GetSqlLanguage(IUnitOfWork unitOfWork, int? linkedSourceId)
    {
        if (linkedSourceId is not int id)
        {
            return null;
        }

        var linkedSource = (unitOfWork ?? StaticData.UnitOfWork).LinkedSources.GetLinkedSource(id);
        return linkedSource?.SourceDatabaseId is int sourceDatabaseId && sourceDatabaseId > 0
            ? GetSqlLanguage(sourceDatabaseId)
            : null;
    }

    /// <summary>
    /// Lineage is parsed from the saved definition only: with unsaved changes the user is asked
    /// to save them first. True when parsing must not go on (the user declined or saving
    /// failed).
    /// </summary>
    public static bool CheckUnsavedChanges(IControlWithParsableScript control)
    {
        if (control == null || !control.IsEdited)
        {
            return false;
        }

        var answer = CustomMessageBoxForm.Show("The object has unsaved changes. They must be saved before the script is parsed. Save them now?",
            "Unsaved changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: control.FindForm());
        return answer != DialogResult.Yes || !control.Save();
    }

    /// <summary>
    /// Where the script's names are looked up: the documentation's default schema and its
    /// dialect. Cancelled, after telling the user, when the parser does not read the
    /// documentation's dialect.
    /// </summary>
    public static LineageSourceData GetSourceData(DbDataForLineage data, IControlWithParsableScript control)
    {
        var sqlDialect = GetSqlLanguage(data?.DatabaseRow?.Id, data?.DatabaseRow?.Type);
        if (sqlDialect == null)
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(control?.GetSplashScreenManager(), false);
            CustomMessageBoxForm.Show("The SQL dialect of this documentation is not supported by the script parser.",
                "Data lineage", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: control?.FindForm());
            return new LineageSourceData(null, null, null, cancelled: true);
        }

        return new LineageSourceData(GetDefaultSchema(data.DatabaseRow).Schema, null, sqlDialect);
    }

    /// <summary>
    /// Matches the parsed processes with the documented objects, saves them when asked, and hands
    /// the result with the parsed statements to the control that shows them. With showMessage the
    /// user is told whether some objects the script names were not found.
    /// </summary>
    public static void SynchronizeAndShow(DbDataForLineage data, LineageSourceData sourceData, DataFlowGenerationResult result,
        List<DataProcessRow> dataProcesses, DataLineageCache dataLineageCache, IControlWithParsableScript control,
        bool showMessage = true, bool refreshDb = true, bool hasImportRights = true)
    {
        Form owner = control?.FindForm();
        var objectRows = (data?.Tables ?? Array.Empty<ObjectRow>()).ToList();
        if (data?.MainObjectRow != null && !objectRows.Contains(data.MainObjectRow))
        {
            objectRows.Add(data.MainObjectRow);
        }

        var synchronizer = new DataLineageSynchronizer(false, refreshDb && hasImportRights, false, StaticData.UnitOfWork,
            singleProcessSynchronization: true, defaultSchema: sourceData?.Schema ?? string.Empty);
        var syncResult = synchronizer.Synchronize(dataProcesses ?? new List<DataProcessRow>(), data?.DatabaseRow as DatabaseRow, objectRows,
            true, CancellationToken.None, owner);
        var statements = dataLineageCache?.GetDataIfCached(data?.MainObjectRow);

        CommonFunctionsDatabase.SetWaitFormVisibility(control?.GetSplashScreenManager(), false);
        control?.SetParsedLineage(syncResult, statements);

        if (showMessage)
        {
            string message = result?.HasMissingObjects == true
                ? "The script was parsed, but some objects it names were not found in the repository."
                : "The script was parsed.";
            CustomMessageBoxForm.Show(message, "Data lineage", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: owner);
        }
    }
}
