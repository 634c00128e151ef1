/*
 * Drives data lineage generation for one database. The constructors collect columns, objects,
 * external documentation, a unit of work and a cache, and derive searching options from the
 * database type. The list overload of Generate runs one DataFlowRowGenerator per ObjectRow, in
 * parallel unless configuration blocks it. The script overload runs one generator over raw script
 * text. Both overloads share one log writer per call, release it in finally, and record per-object
 * exceptions in a DataFlowGenerationResult instead of throwing.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Documentations;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.UserControls.DataLineage;

public class DataFlowGenerator
{
    public const int MAX_RECURSION_LEVEL = 128;
    public string DefaultProcessName { get; }
    public IImportDatabaseRow DatabaseRow { get; }
    public IReadOnlyList<ColumnRow> ColumnRows { get; }
    public IReadOnlyList<ObjectRow> ObjectRows { get; }
    public List<DocumentationObject> ExternalDocumentations { get; }
    public SearchingOptions SearchingOptions { get; }
    public DataLineageCache DataLineageCache { get; }
    private readonly IUnitOfWork unitOfWork;
    /// <summary>
    /// Takes columns, tables and the database row from the lineage data, and the schema and
    /// documentation object from the source data; the cache, unit of work and host-search flag fall
    /// back to their defaults.
    /// </summary>
    public DataFlowGenerator(string defaultProcessName, DataFlowHelper.DbDataForLineage dataForLineage,
        DataFlowHelper.LineageSourceData sourceData) : this(defaultProcessName,
        columnRows: dataForLineage.Columns,
        defaultSchema: sourceData.Schema,
        databaseRow: dataForLineage.DatabaseRow,
        objectRows: dataForLineage.Tables,
        externalDocumentations: sourceData.DocumentationObject.YieldListIfNotNull()
    )
    { }

    public DataFlowGenerator(string defaultProcessName, IReadOnlyList<ColumnRow> columnRows, string defaultSchema,
        IImportDatabaseRow databaseRow, IReadOnlyList<ObjectRow> objectRows = null,
        List<DocumentationObject> externalDocumentations = null,
        DataLineageCache dataLineageCache = null, IUnitOfWork unitOfWork = null, bool? searchDatabasesWithAnotherHost = null)
    {
        this.DefaultProcessName = defaultProcessName;
        this.ColumnRows = columnRows;
        // A null objectRows becomes an empty array, so later code can enumerate ObjectRows without
        // a null check.
        this.ObjectRows = objectRows ?? Array.Empty<ObjectRow>();
        this.DatabaseRow = databaseRow;
        this.ExternalDocumentations = externalDocumentations;
            
        // The unit of work must be resolved first, because a cache built here when none is
        // supplied is created from it.
        this.unitOfWork = unitOfWork ?? StaticData.UnitOfWork;
        this.DataLineageCache = dataLineageCache ?? new DataLineageCache(this.unitOfWork);
        // databaseRow.Type is read for both the name comparison and the default cross-host search
        // flag, so databaseRow must not be null; the third argument is true only when external
        // documentation has at least one item.
        SearchingOptions = new SearchingOptions(
            defaultSchema, DataFlowHelper.GetNamesComparison(databaseRow.Type), !ExternalDocumentations.IsNullOrEmpty(),
            searchDatabasesWithAnotherHost ?? DataFlowHelper.ShouldSearchDatabasesWithAnotherHost(databaseRow.Type)
        );
    }

    /// <summary>
    /// Failures are caught per row and stored on the result, so one failing object does not stop
    /// the others.
    /// </summary>
    public DataFlowGenerationResult Generate(List<ObjectRow> rows, SqlLanguage sqlLanguage, CancellationToken cancellationToken = default, IImportProgressManager progressManager = null)
    {
        var result = new DataFlowGenerationResult();
        LineageLoggerManager.TextWriterWrapper writer = LineageLoggerManager.GetLogWriter();
        try
        {
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                ParallelOptions options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism()
                };
                // Every iteration shares result, writer and progressManager, so these are used
                // concurrently.
                Parallel.ForEach(rows, options,
                    (row, state, index) =>
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            // Break, unlike Stop, still lets iterations with lower indices that
                            // have not started run, so cancellation stops later rows but not
                            // necessarily at once.
                            state.Break();
                            return;
                        }
                        var startDatetime = DateTime.Now;
                        try
                        {
                            // index is zero-based, so the first of 10 rows logs as 1/10.
                            writer.WriteLine($"Start generating lineage for {row.NameWithType} " +
                                                $"(object id: {row.ObjectId}, {index + 1}/{rows.Count})");
                            var dataFlowRowGenerator = new DataFlowRowGenerator(this, sqlLanguage, result, row, writer, progressManager);
                            dataFlowRowGenerator.GetProcessForRow();
                            // The parser version and dialect are stamped only after
                            // GetProcessForRow returns normally, so a row that threw keeps its
                            // previous values.
                            row.DefinitionParserVersion = StaticData.SqlParserVersion;
                            row.DefinitionParserSqlDialect = sqlLanguage.ToString();

                            // Logged with the "c" TimeSpan format, for example 00:00:01.5000000
                            // for one and a half seconds.
                            TimeSpan elapsed = DateTime.Now - startDatetime;
                            writer.WriteLine($"Generated lineage for {row.NameWithType} " +
                                                $"(object id: {row.ObjectId}, time: {elapsed:c}, {index + 1}/{rows.Count})");
                        }
                        catch (Exception ex)
                        {
                            TimeSpan elapsed = DateTime.Now - startDatetime;
                            writer.WriteLine($"EXCEPTION while creating lineage for {row.NameWithType} " +
                                                $"(object id: {row.ObjectId}, time: {elapsed:c}, {index + 1}/{rows.Count}): " + ex.Message);
                            result.AddException(ex, row);
                        }
                    });
            }
            else
            {
                // Same per-row steps in list order; cancellation is checked before each row, and
                // once it is seen all remaining rows are skipped.
                for (int ind = 0; ind < rows.Count; ind++)
                {
                    var startDatetime = DateTime.Now;
                    var row = rows[ind];
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    try
                    {
                        writer.WriteLine($"Start generating lineage for {row.NameWithType} " +
                                            $"(object id: {row.ObjectId}, {ind + 1}/{rows.Count})");
                        var dataFlowRowGenerator = new DataFlowRowGenerator(this, sqlLanguage, result, row, writer, progressManager);
                        dataFlowRowGenerator.GetProcessForRow();
                        row.DefinitionParserVersion = StaticData.SqlParserVersion;
                        row.DefinitionParserSqlDialect = sqlLanguage.ToString();

                        TimeSpan elapsed = DateTime.Now - startDatetime;
                        writer.WriteLine($"Generated lineage for {row.NameWithType} " +
                                            $"(object id: {row.ObjectId}, time: {elapsed:c}, {ind + 1}/{rows.Count})");
                    }
                    catch (Exception ex)
                    {
                        TimeSpan elapsed = DateTime.Now - startDatetime;
                        writer.WriteLine($"EXCEPTION while creating lineage for {row.NameWithType} " +
                                            $"(object id: {row.ObjectId}, time: {elapsed:c}, {ind + 1}/{rows.Count}): " + ex.Message);
                        result.AddException(ex, row);
                    }
                }
            }
        }
        finally
        {
            // Runs even when an exception escapes the loop, so the writer is always handed back.
            LineageLoggerManager.StopUsingLogWriter(writer);
        }
        return result;
    }

    /// <summary>
    /// A null or empty script returns an empty result at once, before any log writer is taken.
    /// </summary>
    public DataFlowGenerationResult Generate(string script, ObjectRow processorObject, SqlLanguage sqlLanguage, CancellationToken cancellationToken = default, IImportProgressManager progressManager = null)
    {
        var result = new DataFlowGenerationResult();
        if (string.IsNullOrEmpty(script))
        {
            return result;
        }
        // Shortened, trimmed text used only as a label in log lines, with an ellipsis always
        // appended.
        string scriptName = script.Trim().Truncate(50) + "...";
        LineageLoggerManager.TextWriterWrapper writer = LineageLoggerManager.GetLogWriter();
        try
        {
            // Cancellation is checked once, before generation starts; returning here still passes
            // through finally and releases the writer.
            if (cancellationToken.IsCancellationRequested)
            {
                return result;
            }
            try
            {
                writer.WriteLine("Start generating lineage for script \"" + scriptName + "\"");
                var dataFlowRowGenerator = new DataFlowRowGenerator(this, sqlLanguage, result, processorObject, writer, progressManager);
                dataFlowRowGenerator.GetProcessForScript(script);
                writer.WriteLine("Generated lineage for script \"" + scriptName + "\"");
            }
            catch (Exception ex)
            {
                writer.WriteLine("EXCEPTION while creating lineage for script \"" + scriptName + "\": " + ex.Message);
                // The exception is recorded under a null ObjectRow rather than processorObject, so
                // script failures land in the null-keyed result entry.
                result.AddException(ex, null);
            }
        }
        finally
        {
            LineageLoggerManager.StopUsingLogWriter(writer);
        }
        return result;
    }
}
