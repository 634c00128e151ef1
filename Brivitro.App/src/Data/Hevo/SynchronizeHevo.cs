/*
 * Reads one Hevo pipeline through the Hevo API and turns it into documentation objects, columns,
 * linked sources and data-lineage processes. The pipeline id comes from the database name, and the
 * pipeline is fetched once and cached for every later call on the instance. Objects form stages
 * linked by external ids built as prefix plus "_" plus table name: raw inputs, one SQL
 * transformation per mapped input, transformed datasets, mappings and destinations. The lineage
 * methods rebuild those ids to find the rows already imported into ImportDatabaseRow.TableRows, so
 * objects must be synchronized before lineage. GetPrograms records inputs with no mapping in
 * UnmappedTransformations, and GetLineageForInputTable reads that list later, so both must run on
 * the same instance for those inputs to flow into the catch-all transformation.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Hevo.ApiManager;
using Brivitro.Hevo.Models.Final;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using static Brivitro.App.StaticData;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.Hevo;

/// <summary>
/// Serves one pipeline per instance; all counts, object lists and lineage are read from the single
/// cached Pipeline and the derived TransformedTables set.
/// </summary>
public class SynchronizeHevo : SynchronizeDatabaseQuery
{
    /// <summary>
    /// Built once in the constructor from the same parameters and exposed through the Commands
    /// override.
    /// </summary>
    private readonly SynchronizeHevoQueryCommands queryCommands;
    /// <summary>
    /// Lazily filled by TransformedTables; stays null while the pipeline or its mappings are
    /// missing.
    /// </summary>
    private HashSet<string> transformedTables;
    /// <summary>
    /// Input table names that no mapping consumes, appended by GetPrograms and read by
    /// GetLineageForInputTable; entries are never removed during the instance's lifetime.
    /// </summary>
    private List<string> UnmappedTransformations { get; set; } = new List<string>();
    /// <summary>
    /// Backing field for ApiCaller, created or reused on first access.
    /// </summary>
    private HevoApiCaller apiCaller;
    /// <summary>
    /// Prefix for raw input objects; GetSources and GetLineageForInputTable must build identical
    /// ids, so changing it breaks the raw-source lineage lookups.
    /// </summary>
    private const string OBJECT_PREFIX_RAW = "ObjectRaw";
    /// <summary>
    /// Prefix for transformed datasets, used by GetDatasets and rebuilt in both transformation
    /// lineage methods to find those rows.
    /// </summary>
    private const string OBJECT_PREFIX_TRANSFORMED = "ObjectTransformed";
    /// <summary>
    /// Prefix for destination tables produced by mappings.
    /// </summary>
    private const string OBJECT_PREFIX_MAPPED = "ObjectMapped";
    /// <summary>
    /// Name given to every process row built from a mapping.
    /// </summary>
    private const string MAPPING_PROCESS_NAME = "Mapping";
    /// <summary>
    /// Object type of raw pipeline inputs; GetLinkedSourcesForObjects and the source linked-source
    /// lineage filter on it.
    /// </summary>
    private const ObjectType INPUT_TABLES_TYPE = ObjectType.HevoSource;
    /// <summary>
    /// Object type of transformed datasets; GetColumns and GetSingleMappingLineage select rows by
    /// it.
    /// </summary>
    private const ObjectType TRANSFORMED_TABLES_TYPE = ObjectType.HevoTransformed;
    /// <summary>
    /// Object type of mapping destinations; these rows receive the destination linked source and
    /// destination columns.
    /// </summary>
    private const ObjectType MAPPED_TABLES_TYPE = ObjectType.HevoDestination;
    /// <summary>
    /// Object type of mapping (ETL) objects; GetMappingLineage collects the imported rows of this
    /// type to find each mapping's parent row.
    /// </summary>
    private const ObjectType MAPPING_TYPE = ObjectType.HevoEtl;
    /// <summary>
    /// Transformations are stored as SQL programs; type and subtype are combined into the row's
    /// Subtype string.
    /// </summary>
    private const ObjectType TRANSFORMATION_TYPE = ObjectType.Program;
    private const ObjectSubtype TRANSFORMATION_SUBTYPE = ObjectSubtype.SQL;
    private const string TRANSFORMATION_SCRIPT_NAME = "Transformation";
    /// <summary>
    /// Name and external id of the catch-all transformation that stands for every input with no
    /// mapping; GetTransformationLineage finds its imported row by this exact id.
    /// </summary>
    private const string TRANSFORMATION_UNKNOWN_NAME = "Transformation - Unspecified";
    private const string TRANSFORMATION_UNKNOWN_EXTERNAL_ID = "Transformation_Script_Unspecified_ID";
    /// <summary>
    /// Backing field for DatabasesList, loaded once per instance.
    /// </summary>
    private List<DocumentationObject> databasesListCache;

    /// <summary>
    /// Exposes the Hevo-specific query commands instead of the base type's.
    /// </summary>
    public override SynchronizeHevoQueryCommands Commands => queryCommands;

    /// <summary>
    /// Set on the first successful read of Pipeline and reused afterward.
    /// </summary>
    private HevoPipeline pipelineCache;
    /// <summary>
    /// Lazy pipeline accessor used by nearly every method; the first access performs the network
    /// call.
    /// </summary>
    private HevoPipeline Pipeline
    {
        get
        {
            // A null result from the API leaves the cache empty, so each later access calls the
            // API again.
            if (pipelineCache == null)
            {
                // Blocks the calling thread until the API answers. The API caller's awaits use
                // ConfigureAwait(false), so they do not resume on the UI thread this getter may block.
                pipelineCache = GetPipelineAsync().ConfigureAwait(false).GetAwaiter().GetResult();
            }
            return pipelineCache;
        }
    }

    /// <summary>
    /// Documented databases loaded once and searched by GetDocumentationForSourceConfig for every
    /// linked-source config.
    /// </summary>
    private List<DocumentationObject> DatabasesList => databasesListCache ??= UnitOfWork.Database.GetData();

    /// <summary>
    /// Only stores parameters; no network call happens until Pipeline or ApiCaller is first read.
    /// </summary>
    public SynchronizeHevo(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
    {
        this.queryCommands = new SynchronizeHevoQueryCommands(synchronizeParameters);
    }

    /// <summary>
    /// Reuses the synchronization connection when it already is a HevoApiCaller; otherwise creates
    /// one from the stored user, password, host and command timeout, and caches it either way.
    /// </summary>
    private HevoApiCaller ApiCaller => apiCaller ??= SynchronizeParameters.Connection as HevoApiCaller
               ?? new HevoApiCaller(SynchronizeParameters.ImportDatabaseRow.User, SynchronizeParameters.ImportDatabaseRow.Password, SynchronizeParameters.Host,
                   CommandsWithTimeout.Timeout);

    /// <summary>
    /// Reads the pipeline named by the database name, which must hold its numeric id.
    /// </summary>
    private async Task<HevoPipeline> GetPipelineAsync()
    {
        // Int32.Parse throws FormatException for a non-numeric name and OverflowException outside
        // the int range, so a bad name surfaces as an exception from the first Pipeline access.
        int pipelineId = Int32.Parse(SynchronizeParameters.DatabaseName);
        return await ApiCaller.GetPipeline(pipelineId).ConfigureAwait(false);
    }
    /// <summary>
    /// True only when the input table is consumed by some mapping. Example: inputs "orders" and
    /// "users" with one mapping whose input is "ORDERS" gives true for "orders" (case is ignored)
    /// and false for "users".
    /// </summary>
    private bool IsLineagePossibleForTransformation(string inputTable)
    {
        // Blank names and a pipeline without mappings both mean no mapping can consume the table.
        if (string.IsNullOrWhiteSpace(inputTable) || TransformedTables == null)
        {
            return false;
        }
        return TransformedTables.Contains(inputTable);
    }

    /// <summary>
    /// Case-insensitive set of mapping input names; mappings with a null input or input name are
    /// left out.
    /// </summary>
    private HashSet<string> TransformedTables
    {
        get
        {
            if (transformedTables == null)
            {
                // When mappings are missing the set stays null and is rebuilt on the next access,
                // so callers must handle null.
                if (Pipeline?.Mappings != null)
                {
                    transformedTables = new HashSet<string>(
                        Pipeline.Mappings.Where(mapping => mapping?.Input?.Name != null)
                                         .Select(mapping => mapping.Input.Name),
                        StringComparer.OrdinalIgnoreCase);
                }
            }
            return transformedTables;
        }
    }

    /// <summary>
    /// Dispatches on the filter object type; each branch reports a count through ReadCount and
    /// returns false when the pipeline lacks the needed collection or the type is not a Hevo type.
    /// </summary>
    public override bool CountObjects(Brivitro.Import.Models.ImportQuery query)
    {
        bool result;
        switch (query.ObjectType)
        {
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoSources:
                result = CountSourceObjects();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoTransformations:
                result = CountProgramObjects();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoDatasets:
                result = CountDatasetObjects();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoMappings:
                result = CountETLObjects();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoDestinations:
                result = CountDestinationObjects();
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    private bool CountSourceObjects()
    {
        if (Pipeline?.InputObjects == null)
        {
            return false;
        }
        // Counts every input before filtering, whereas GetSources drops filtered names.
        ReadCount(INPUT_TABLES_TYPE, Pipeline.InputObjects.Count);
        return true;
    }

    /// <summary>
    /// Counts one transformation per mapped input plus one catch-all when any input is unmapped.
    /// Example: 3 inputs, 2 of them mapped, gives 2 and then 3; with all 3 mapped it stays 3.
    /// </summary>
    private bool CountProgramObjects()
    {
        if (Pipeline?.InputObjects == null)
        {
            return false;
        }
        var count = 0;
        foreach (var table in Pipeline.InputObjects)
        {
            if (IsLineagePossibleForTransformation(table))
            {
                count++;
            }
        }
        // transformation without lineage possible
        if (count != Pipeline.InputObjects.Count)
        {
            count++;
        }
        ReadCount(TRANSFORMATION_TYPE, count);
        return true;
    }

    /// <summary>
    /// Counts one dataset per mapping, so several mappings with the same input count more than
    /// once.
    /// </summary>
    private bool CountDatasetObjects()
    {
        if (Pipeline?.Mappings == null)
        {
            return false;
        }
        ReadCount(TRANSFORMED_TABLES_TYPE, Pipeline.Mappings.Count);
        return true;
    }

    /// <summary>
    /// Counts only mappings with an output, while GetETLPrograms lists every mapping, including
    /// ones without output.
    /// </summary>
    private bool CountETLObjects()
    {
        if (Pipeline?.Mappings == null)
        {
            return false;
        }
        var count = Pipeline.Mappings.Count(mapping => mapping?.Output != null);
        ReadCount(MAPPING_TYPE, count);
        return true;
    }

    /// <summary>
    /// Same rule as CountETLObjects, because each mapping with an output yields one destination.
    /// </summary>
    private bool CountDestinationObjects()
    {
        if (Pipeline?.Mappings == null)
        {
            return false;
        }
        var count = Pipeline.Mappings.Count(mapping => mapping?.Output != null);
        ReadCount(MAPPED_TABLES_TYPE, count);
        return true;
    }

    /// <summary>
    /// Joins prefix and name with an underscore, e.g. "ObjectRaw" and "orders" give
    /// "ObjectRaw_orders"; lineage lookups depend on this exact form.
    /// </summary>
    private static string GenerateExternalId(string prefix, string tableName)
    {
        return prefix + "_" + tableName;
    }

    /// <summary>
    /// Same dispatch as CountObjects; unknown types give an unsuccessful empty result instead of an
    /// exception.
    /// </summary>
    public override ObjectsSynchronizationResult GetObjects(Brivitro.Import.Models.ImportQuery query,
            in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
    {
        ObjectsSynchronizationResult result;
        switch (query.ObjectType)
        {
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoSources:
                result = GetSources();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoTransformations:
                result = GetPrograms();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoDatasets:
                result = GetDatasets();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoMappings:
                result = GetETLPrograms();
                break;
            case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.HevoDestinations:
                result = GetDestinations();
                break;
            default:
                result = new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());
                break;
        }
        return result;
    }

    /// <summary>
    /// Emits one HevoSource object per input name that passes the source filter rules; names have
    /// no schema.
    /// </summary>
    private ObjectsSynchronizationResult GetSources()
    {
        // An empty or missing input list is reported as unsuccessful rather than as zero objects.
        if (Pipeline.InputObjects.IsNullOrEmpty())
        {
            return new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());
        }
        var result = new List<ObjectSynchronizationObject>();
        var filterRules = SynchronizeParameters.Filter.GetRulesByObjectType(FilterObjectType.HevoSources).ToList();
        foreach (var inputTable in Pipeline.InputObjects)
        {
            if (!inputTable.IsObjectFilteredOut(filterRules))
            {
                var row = new ObjectSynchronizationObject
                {
                    Name = inputTable,
                    Schema = string.Empty,
                    ExternalId = GenerateExternalId(OBJECT_PREFIX_RAW, inputTable),
                    DatabaseName = SynchronizeParameters.DatabaseName,
                    Type = SharedObjectTypeEnum.TypeToString(INPUT_TABLES_TYPE)
                };
                result.Add(row);
            }
        }
        return new ObjectsSynchronizationResult(true, result);
    }

    /// <summary>
    /// Example: "orders" gives "Transformation - orders"; this string is both the object name and
    /// the value the filter rules test.
    /// </summary>
    private static string GetTransformationName(string inputTableName) => "Transformation - " + inputTableName;

    /// <summary>
    /// Emits one SQL transformation per mapped input and one catch-all when any input is unmapped;
    /// every row carries the whole pipeline TransformationScript as its definition.
    /// </summary>
    private ObjectsSynchronizationResult GetPrograms()
    {
        if (Pipeline.InputObjects.IsNullOrEmpty())
        {
            return new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());
        }

        var result = new List<ObjectSynchronizationObject>();
        var hasInputWithoutLineage = false;

        // apply filters
        var filterRules = SynchronizeParameters.Filter.GetRulesByObjectType(FilterObjectType.HevoTransformations).ToList();

        foreach (var inputTable in Pipeline.InputObjects)
        {
            // Unmapped inputs are recorded before filters are applied, so the lineage step still
            // sees them even when filters would hide the name.
            if (!IsLineagePossibleForTransformation(inputTable))
            {
                UnmappedTransformations.Add(inputTable);
                hasInputWithoutLineage = true;
                continue;
            }
            // apply filter
            if (GetTransformationName(inputTable).IsObjectFilteredOut(filterRules))
            {
                continue;
            }
            var row = new ObjectSynchronizationObject
            {
                Name = GetTransformationName(inputTable),
                Schema = string.Empty,
                ExternalId = GenerateExternalId("Transformation_EXTERNAL_ID", inputTable),
                DatabaseName = SynchronizeParameters.DatabaseName,
                Type = SharedObjectTypeEnum.TypeToString(TRANSFORMATION_TYPE),
                Subtype = SharedObjectSubtypeEnum.TypeToString(
                            TRANSFORMATION_TYPE,
                            TRANSFORMATION_SUBTYPE),
                Definition = Pipeline.TransformationScript
            };
            result.Add(row);
        }

        // The catch-all row is added whenever any input was unmapped, independent of the filter
        // rules.
        if (hasInputWithoutLineage == true)
        {
            // if input without lineage -> add unknown transformation which result is only output without lineage
            var unknownTransformationRow = new ObjectSynchronizationObject
            {
                Name = TRANSFORMATION_UNKNOWN_NAME,
                Schema = string.Empty,
                ExternalId = TRANSFORMATION_UNKNOWN_EXTERNAL_ID,
                DatabaseName = SynchronizeParameters.DatabaseName,
                Type = SharedObjectTypeEnum.TypeToString(TRANSFORMATION_TYPE),
                Subtype = SharedObjectSubtypeEnum.TypeToString(
                            TRANSFORMATION_TYPE,
                            TRANSFORMATION_SUBTYPE),
                Definition = Pipeline.TransformationScript
            };
            result.Add(unknownTransformationRow);
        }

        return new ObjectsSynchronizationResult(true, result);
    }

    /// <summary>
    /// Emits one transformed dataset per mapping, named after the mapping's input; two mappings
    /// sharing an input produce two rows with the same external id.
    /// </summary>
    private ObjectsSynchronizationResult GetDatasets()
    {
        // get mapping source objects names
        if (Pipeline.Mappings.IsNullOrEmpty())
        {
            return new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());
        }

        // for each mapping source, create one dataset
        var result = new List<ObjectSynchronizationObject>();

        // apply filters
        var filterRules = SynchronizeParameters.Filter.GetRulesByObjectType(FilterObjectType.HevoDatasets).ToList();

        foreach (var mapping in Pipeline.Mappings)
        {
            // The mapping's input is read without a null check, unlike TransformedTables.
            var mappingName = mapping.Input.Name;
            // apply filter
            if (mappingName.IsObjectFilteredOut(filterRules))
            {
                continue;
            }
            var row = new ObjectSynchronizationObject
            {
                Name = mappingName,
                Schema = string.Empty,
                ExternalId = GenerateExternalId(OBJECT_PREFIX_TRANSFORMED, mapping.Input.Name),
                DatabaseName = SynchronizeParameters.DatabaseName,
                Type = SharedObjectTypeEnum.TypeToString(TRANSFORMED_TABLES_TYPE)
            };
            result.Add(row);
        }

        return new ObjectsSynchronizationResult(true, result);
    }
    /// <summary>
    /// Example: input "orders" and output "dw_orders" give "orders → dw_orders"; without an output
    /// only "orders". GetSingleMappingLineage matches ETL rows by this string, so both uses must
    /// stay identical.
    /// </summary>
    private static string GetNameForMapping(HevoMapping mapping)
    {
            if (mapping.Output == null)
            {
                return mapping.Input.Name;
            }
            return mapping.Input.Name + " → " + mapping.Output.Name;        
    }

    /// <summary>
    /// Emits one ETL object per mapping, whether or not it has an output.
    /// </summary>
    private ObjectsSynchronizationResult GetETLPrograms()
    {
        if (Pipeline.Mappings.IsNullOrEmpty())
        {
            return new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());
        }

        // for each mapping, create one ETL program
        var result = new List<ObjectSynchronizationObject>();

        // apply filters
        var filterRules = SynchronizeParameters.Filter.GetRulesByObjectType(FilterObjectType.HevoMappings).ToList();

        foreach (var mapping in Pipeline.Mappings)
        {
            var mappingName = GetNameForMapping(mapping);
            // apply filter
            if (mappingName.IsObjectFilteredOut(filterRules))
            {
                continue;
            }

            // No ExternalId is set here; lineage finds these rows by name through
            // GetNameForMapping.
            var row = new ObjectSynchronizationObject
            {
                Name = mappingName,
                Schema = string.Empty,
                DatabaseName = SynchronizeParameters.DatabaseName,
                Type = SharedObjectTypeEnum.TypeToString(MAPPING_TYPE),
            };
            result.Add(row);
        }

        return new ObjectsSynchronizationResult(true, result);
    }

    /// <summary>
    /// Emits one destination table per mapping that has an output, named after that output.
    /// </summary>
    private ObjectsSynchronizationResult GetDestinations()
    {
        if (Pipeline.Mappings.IsNullOrEmpty())
        {
            return new ObjectsSynchronizationResult(false, Array.Empty<ObjectSynchronizationObject>());
        }

        // for each mapping destination, create one dataset
        var result = new List<ObjectSynchronizationObject>();

        // apply filters
        var filterRules = SynchronizeParameters.Filter.GetRulesByObjectType(FilterObjectType.HevoDestinations).ToList();

        foreach (var mapping in Pipeline.Mappings)
        {
            if (mapping.Output == null)
            {
                continue;
            }
            var mappingName = mapping.Output.Name;
            // apply filter
            if (mappingName.IsObjectFilteredOut(filterRules))
            {
                continue;
            }
            var row = new ObjectSynchronizationObject
            {
                Name = mappingName,
                Schema = string.Empty,
                ExternalId = GenerateExternalId(OBJECT_PREFIX_MAPPED, mapping.Output.Name),
                DatabaseName = SynchronizeParameters.DatabaseName,
                Type = SharedObjectTypeEnum.TypeToString(MAPPED_TABLES_TYPE)
            };
            result.Add(row);
        }

        return new ObjectsSynchronizationResult(true, result);
    }

    /// <summary>
    /// Converts pipeline columns to import columns using only name and type; every column is marked
    /// nullable, with no constraint, identity or formula, since the model carries nothing else.
    /// </summary>
    private List<ColumnSynchronizationObject> GetTableColumns(ObjectRow tableRow, List<Column> hevoColumns)
    {
        var columns = new List<ColumnSynchronizationObject>();
        // Every column is linked to its table through the table row's external id, name and
        // schema.
        foreach (var hevoColumn in hevoColumns)
        {
            var row = new ColumnSynchronizationObject
            {
                Name = hevoColumn.Name,
                DatabaseName = SynchronizeParameters.DatabaseName,
                TableExternalId = tableRow.ExternalId,
                TableName = tableRow.Name,
                TableSchema = tableRow.Schema,
                Datatype = hevoColumn.ColumnType,
                ConstraintType = null,
                Nullable = true,
                IsIdentity = false,
                IsComputed = false,
                ComputedFormula = null,
                TableType = tableRow.TypeAsString,
                Type = SharedObjectTypeEnum.TypeToString(ObjectType.Column)
            };
            columns.Add(row);
        }

        return columns;
    }

    /// <summary>
    /// Loads columns for transformed datasets from the first mapping with that input name and for
    /// destinations from the first mapping with that output name; other object types are skipped.
    /// </summary>
    public override ColumnsSynchronizationResult GetColumns(string query,
            in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        // Grouping keeps the first mapping per input name so duplicate names do not throw in
        // ToDictionary; the key comparison is case-sensitive.
        var mappingSourcesDict = Pipeline?.Mappings
        ?.GroupBy(mapping => mapping.Input.Name)
        .ToDictionary(group => group.Key, group => group.First());

        // Mappings without an output are left out before grouping, so only real destinations
        // become keys.
        var mappingDestinationsDict = Pipeline?.Mappings
       ?.Where(mapping => mapping?.Output?.Name != null)
       .GroupBy(mapping => mapping.Output.Name)
       .ToDictionary(group => group.Key, group => group.First());


        var columns = new List<ColumnSynchronizationObject>();
        // Both lookups are null only when the pipeline or its mappings are missing, which is
        // reported as failure.
        if (mappingSourcesDict == null || mappingDestinationsDict == null)
        {
            return new ColumnsSynchronizationResult(false);
        }

        foreach (var tableRow in objectsToSynchronize)
        {
            HevoMapping mapping = null;
            switch (tableRow.Type)
            {

                case ObjectType.HevoTransformed:
                    // The indexer throws KeyNotFoundException when a dataset row's name matches no
                    // mapping input exactly.
                    mapping = mappingSourcesDict[tableRow.Name];
                    List<ColumnSynchronizationObject> newcolumns = GetTableColumns(tableRow, mapping.Input.Columns);
                    columns.AddRange(newcolumns);
                    // continue and break behave the same here because nothing follows the switch
                    // inside the loop.
                    continue;
                case ObjectType.HevoDestination:
                    // The same exact-name rule applies to destinations; a missing output name
                    // throws.
                    mapping = mappingDestinationsDict[tableRow.Name];
                    List<ColumnSynchronizationObject> newcolumns2 = GetTableColumns(tableRow, mapping.Output.Columns);
                    columns.AddRange(newcolumns2);
                    break;
            }
        }

        return new ColumnsSynchronizationResult(true, columns);
    }

    /// <summary>
    /// Finds the documented database that a connection config points at: db_name is required, while
    /// db_host and db_port narrow the match only when present. Example: db_name "sales", no host,
    /// db_port "5432" matches the first Database document named "SALES" whose port prints as
    /// "5432", on any host.
    /// </summary>
    private DocumentationObject GetDocumentationForSourceConfig(Dictionary<string, string> config)
    {
        // Returns null for a null config, a missing or blank db_name, so callers get no database
        // id.
        if (config == null || !config.TryGetValue("db_name", out var databaseName) || string.IsNullOrWhiteSpace(databaseName))
        {
            return null;
        }

        config.TryGetValue("db_host", out var databaseHost);
        config.TryGetValue("db_port", out var databasePort);

        // Port is compared as text with ordinal case, and a document with no port never matches a
        // given port.
        return DatabasesList.FirstOrDefault(doc =>
            doc.ObjectType == ObjectType.Database
            && string.Equals(doc.Name, databaseName, StringComparison.OrdinalIgnoreCase)
            && (string.IsNullOrWhiteSpace(databaseHost) || string.Equals(doc.Host, databaseHost, StringComparison.OrdinalIgnoreCase))
            && (string.IsNullOrWhiteSpace(databasePort) || string.Equals(doc.Port?.ToString(), databasePort, StringComparison.Ordinal)));
    }

    /// <summary>
    /// Builds exactly two linked sources, the pipeline source and the destination, both with the
    /// current database id; each config entry becomes a connection-detail row, and a matching
    /// documented database supplies sourceDatabaseId.
    /// </summary>
    public override List<LinkedSourceRow> GetLinkedSources()
    {
        var source = Pipeline.Source;
        var destination = Pipeline.Destination;
        var result = new List<LinkedSourceRow>();
        var sourceName = source.Name;
        var sourceId = SynchronizeParameters.DatabaseId;
        // A null config yields null connection details rather than an empty list.
        var sourceDetails = source.Config?.Select(row => new ConnectionDetailRow { Property = row.Key, Value = row.Value })
            .ToList<IConnectionDetailRow>();
        var sourceLinkedSource = new LinkedSourceRow(sourceName, sourceId, UserTypeEnum.UserType.HevoJobs, connectionDetails: sourceDetails, sourceDatabaseId: GetDocumentationForSourceConfig(source.Config)?.DatabaseId);
        result.Add(sourceLinkedSource);

        var destinationName = destination.Name;
        var destinationId = SynchronizeParameters.DatabaseId;
        var destinationDetails = destination.Config?.Select(row => new ConnectionDetailRow { Property = row.Key, Value = row.Value })
            .ToList<IConnectionDetailRow>();
        var destinationLinkedSource
            = new LinkedSourceRow(destinationName, destinationId, UserTypeEnum.UserType.HevoJobs, connectionDetails: destinationDetails, sourceDatabaseId: GetDocumentationForSourceConfig(destination.Config)?.DatabaseId);
        result.Add(destinationLinkedSource);
        return result;
    }

    /// <summary>
    /// Assigns the source linked source to HevoSource rows and the destination one to
    /// HevoDestination rows, found by the names GetLinkedSources used; other rows and unresolved
    /// names keep their current value.
    /// </summary>
    public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
    {
        var sourceLinkedSourceId = linkedSourceIdResolver.FindIdByName(Pipeline.Source.Name);
        var destinationLinkedSourceId = linkedSourceIdResolver.FindIdByName(Pipeline.Destination.Name);

        foreach (var objectRow in objects)
        {
            if (objectRow.Type == ObjectType.HevoSource && sourceLinkedSourceId != null)
            {
                objectRow.LinkedSourceId = sourceLinkedSourceId;
            }
            else if (objectRow.Type == ObjectType.HevoDestination && destinationLinkedSourceId != null)
            {
                objectRow.LinkedSourceId = destinationLinkedSourceId;
            }
        }
    }

    /// <summary>
    /// Builds one process for a mapping: inflow from the transformed dataset row, outflow to the
    /// destination row, parent set to the ETL row found by GetNameForMapping. Returns null if
    /// either end, or any of those rows, is missing.
    /// </summary>
    private DataProcessRow GetSingleMappingLineage(HevoMapping mapping, List<ObjectRow> mappingRows)
    {
        if (mapping?.Input?.Name == null || mapping?.Output?.Name == null)
        {
            return null;
        }
        // Names are compared exactly, and only rows of the expected stage type count, so a raw
        // source with the same name is not picked.
        var sourceObject = SynchronizeParameters.ImportDatabaseRow.TableRows.FirstOrDefault(row => row.Name == mapping.Input.Name && row.Type == ObjectType.HevoTransformed);
        var destinationObject = SynchronizeParameters.ImportDatabaseRow.TableRows.FirstOrDefault(row => row.Name == mapping.Output.Name && row.Type == ObjectType.HevoDestination);
        
        if (sourceObject == null || destinationObject == null)
        {
            return null;
        }

        var mappingName = GetNameForMapping(mapping);
        var mappingRow = mappingRows.FirstOrDefault(row => row.Name == mappingName);

        if (mappingRow == null)
        {
            return null;
        }
        var processRow = new DataProcessRow
        {
            Name = MAPPING_PROCESS_NAME,
            ParentObjectType = mappingRow.Type,
            ParentId = mappingRow.ObjectId,
            ParentExternalId = mappingRow.ExternalId,
            ParentSchema = mappingRow.Schema,
            ParentName = mappingRow.Name,
            Source = UserTypeEnum.UserType.Hevo,
            LinkedSourceId = mappingRow.LinkedSourceId
        };
        // The same flow row objects are later referenced by each column pair, tying column lineage
        // to these table flows.
        var sourceDataFlowObject = new SynchronizationDataFlowObject(sourceObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));
        var sourceDataFlowRow = new DataFlowRow(processRow, sourceDataFlowObject, ManagingRowsEnum.ManagingRows.New);
        processRow.InflowRows.Add(sourceDataFlowRow);

        var destinationDataFlowObjec = new SynchronizationDataFlowObject(destinationObject, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));
        var destinationDataFlowRow = new DataFlowRow(processRow, destinationDataFlowObjec, ManagingRowsEnum.ManagingRows.New);
        processRow.OutflowRows.Add(destinationDataFlowRow);

        var sourceColumns = UnitOfWork.Column.GetDataByTable(sourceObject.ObjectId, true);
        var destinationColumns = UnitOfWork.Column.GetDataByTable(destinationObject.ObjectId, true);
        // With no columns on either side the table-level process is still returned, just without
        // column pairs.
        if (sourceColumns.IsListNullOrEmpty() || destinationColumns.IsListNullOrEmpty())
        {
            return processRow;
        }
        // Each source-to-target name pair becomes a column flow only when both names exist exactly
        // in the stored columns; unmatched pairs are dropped silently.
        foreach (var (sourceColName, targetColName) in mapping.ColumnNamesMapping)
        {
            var sourceColumn = sourceColumns.FirstOrDefault(row => row.Name == sourceColName);
            var destinationColumn = destinationColumns.FirstOrDefault(row => row.Name == targetColName);
            if (sourceColumn != null && destinationColumn != null)
            {
                var columnRow = new DataLineageColumnsFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.New,
                    InflowColumnId = sourceColumn.ColumnId,
                    InflowColumnName = sourceColumn.Name,
                    InflowColumnType = sourceColumn.ItemType,
                    InflowRow = sourceDataFlowRow,
                    OutflowColumnId = destinationColumn.ColumnId,
                    OutflowColumnName = destinationColumn.Name,
                    OutflowColumnType = destinationColumn.ItemType,
                    OutflowRow = destinationDataFlowRow,
                    ProcessRow = processRow,
                    Source = UserTypeEnum.UserType.HevoJobs
                };
                processRow.Columns.Add(columnRow);
            }
        }
        return processRow;
    }

    /// <summary>
    /// Collects mapping processes for all mappings, skipping those GetSingleMappingLineage cannot
    /// resolve.
    /// </summary>
    private List<DataProcessRow> GetMappingLineage()
    {
        if (Pipeline.Mappings == null)
        {
            return new List<DataProcessRow>();
        }

        // Imported ETL rows are gathered once so each mapping can find its parent row by name.
        var availableMappingRows = SynchronizeParameters.ImportDatabaseRow.TableRows
            ?.Where(row => row.Type == ObjectType.HevoEtl).ToList();

        availableMappingRows ??= new List<ObjectRow>();

        var result = new List<DataProcessRow>();

        foreach (var mapping in Pipeline.Mappings)
        {
            var processRow = GetSingleMappingLineage(mapping, availableMappingRows);
            if (processRow != null)
            {
                result.Add(processRow);
            }
        }
        return result;
    }

    /// <summary>
    /// Builds the transformation stage: one process per mapped input, plus a single catch-all
    /// process that takes every unmapped input as inflow and outputs datasets that are not
    /// themselves pipeline inputs.
    /// </summary>
    private List<DataProcessRow> GetTransformationLineage()
    {
        var lineage = new List<DataProcessRow>();
        var unspecifiedTransformationObject = SynchronizeParameters.ImportDatabaseRow.TableRows
            .FirstOrDefault(row => row.ExternalId == TRANSFORMATION_UNKNOWN_EXTERNAL_ID);
        DataProcessRow unspecifiedTransformationProcess = null;
        
        // The catch-all process exists only when its object was imported, i.e. GetPrograms found
        // an unmapped input; without it unmapped inputs get no lineage.
        if (unspecifiedTransformationObject != null)
        {
            unspecifiedTransformationProcess = new DataProcessRow
            {
                Name = TRANSFORMATION_UNKNOWN_NAME,
                ParentObjectType = unspecifiedTransformationObject.Type,
                ParentId = unspecifiedTransformationObject.ObjectId,
                ParentExternalId = unspecifiedTransformationObject.ExternalId,
                ParentSchema = unspecifiedTransformationObject.Schema,
                ParentName = unspecifiedTransformationObject.Name,
                Source = UserTypeEnum.UserType.Hevo,
                LinkedSourceId = unspecifiedTransformationObject.LinkedSourceId
            };
            lineage.Add(unspecifiedTransformationProcess);
        }

        var inputTablesEnumerable = Pipeline.InputObjects;
        foreach (var inputTable in inputTablesEnumerable ?? Enumerable.Empty<string>())
        {
            GetLineageForInputTable(lineage, unspecifiedTransformationProcess, inputTable);
        }
        // Runs after the input loop, so the catch-all process already holds its inflows; it is
        // already in the result list, so the outflows added later still reach the caller.
        foreach(var transformedTable in TransformedTables ?? new HashSet<string>())
        {
            GetLineageForTransformatedTable(unspecifiedTransformationProcess, transformedTable);
        }

        return lineage;
    }

    /// <summary>
    /// Adds a dataset as an output of the catch-all process when its name is not among the pipeline
    /// inputs, because no per-input transformation produces it.
    /// </summary>
    private void GetLineageForTransformatedTable(DataProcessRow unspecifiedTransformationProcess, string transformedTable)
    {
        if (unspecifiedTransformationProcess == null)
        {
            return;
        }
        // This membership test uses the input collection's own comparison, while TransformedTables
        // ignores case.
        if (!Pipeline.InputObjects.Contains(transformedTable))
        {
            // Rebuilds the same id GetDatasets assigned, via the literal rather than
            // OBJECT_PREFIX_TRANSFORMED, which holds the same text.
            var transformatedObjExternalId = GenerateExternalId("ObjectTransformed", transformedTable);
            var transformatedObj = SynchronizeParameters.ImportDatabaseRow.TableRows
                .FirstOrDefault(row => row.ExternalId == transformatedObjExternalId);
            if (transformatedObj == null)
            {
                return;
            }
            var outputFlowObj = new SynchronizationDataFlowObject(transformatedObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));

            var outputDataFlowRow = new DataFlowRow(unspecifiedTransformationProcess, outputFlowObj, ManagingRowsEnum.ManagingRows.New);
            unspecifiedTransformationProcess.OutflowRows.Add(outputDataFlowRow);
        }
    }

    /// <summary>
    /// For a mapped input, adds a process under its transformation object with the raw source as
    /// inflow and the transformed dataset as outflow; for an unmapped input, only adds the raw
    /// source as inflow of the catch-all process.
    /// </summary>
    private void GetLineageForInputTable(List<DataProcessRow> processRows, DataProcessRow unspecifiedTransformationProcess, string inputTable)
    {
        // transformations
        if (!UnmappedTransformations.Contains(inputTable))
        {
            var transformationExternalId = GenerateExternalId("Transformation_EXTERNAL_ID", inputTable);
            var transformationObject = SynchronizeParameters.ImportDatabaseRow.TableRows
                .FirstOrDefault(row => row.ExternalId == transformationExternalId);
            // Without the imported transformation object there is no parent for the process, so
            // nothing is added.
            if (transformationObject == null)
            {
                return;
            }
            var processRow = new DataProcessRow
            {
                Name = inputTable,
                ParentObjectType = transformationObject.Type,
                ParentId = transformationObject.ObjectId,
                ParentExternalId = transformationObject.ExternalId,
                ParentSchema = transformationObject.Schema,
                ParentName = transformationObject.Name,
                Source = UserTypeEnum.UserType.Hevo,
                LinkedSourceId = transformationObject.LinkedSourceId
            };

            var inputObjExternalId = GenerateExternalId(OBJECT_PREFIX_RAW, inputTable);
            var inputObj = SynchronizeParameters.ImportDatabaseRow.TableRows
                .FirstOrDefault(row => row.Type == ObjectType.HevoSource && row.ExternalId == inputObjExternalId);

            var transFormatedObjExternalId = GenerateExternalId(OBJECT_PREFIX_TRANSFORMED, inputTable);
            var transFormatedObj = SynchronizeParameters.ImportDatabaseRow.TableRows
                .FirstOrDefault(row => row.Type == ObjectType.HevoTransformed
                    && row.ExternalId == transFormatedObjExternalId);

            // One missing endpoint still yields a process with the other flow; only when both are
            // missing is it dropped.
            if (inputObj == null && transFormatedObj == null)
            {
                return;
            }

            if (inputObj != null)
            {
                var inputFlowObj = new SynchronizationDataFlowObject(inputObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));
                var inputDataFlowRow = new DataFlowRow(processRow, inputFlowObj, ManagingRowsEnum.ManagingRows.New);
                processRow.InflowRows.Add(inputDataFlowRow);
            }
            if (transFormatedObj != null)
            {
                var outputFlowObj = new SynchronizationDataFlowObject(transFormatedObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));

                var outputDataFlowRow = new DataFlowRow(processRow, outputFlowObj, ManagingRowsEnum.ManagingRows.New);
                processRow.OutflowRows.Add(outputDataFlowRow);
            }
            processRows.Add(processRow);
        }
        // transformations without lineage
        else if (unspecifiedTransformationProcess != null)
        {
            var inputObjExternalId = GenerateExternalId(OBJECT_PREFIX_RAW, inputTable);
            var inputObj = SynchronizeParameters.ImportDatabaseRow.TableRows
                .FirstOrDefault(row => row.Type == ObjectType.HevoSource && row.ExternalId == inputObjExternalId);
            if (inputObj == null)
            {
                return;
            }
            var inputFlowObj = new SynchronizationDataFlowObject(inputObj, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));

            var inputDataFlowRow = new DataFlowRow(unspecifiedTransformationProcess, inputFlowObj, ManagingRowsEnum.ManagingRows.New);

            unspecifiedTransformationProcess.InflowRows.Add(inputDataFlowRow);
        }
    }

    /// <summary>
    /// Links each imported Hevo source row to the same-named table of the source's linked database:
    /// the external table is inflow and the Hevo row is outflow, at table level only.
    /// </summary>
    private List<DataProcessRow> GetSourceLinkedSourcesLineage()
    {
        if (Pipeline?.Source?.Name == null)
        {
            return new List<DataProcessRow>();
        }

        var sourceLinkedSource = SynchronizeParameters.ImportDatabaseRow.LinkedSourceRows?.FirstOrDefault(row => row.Name == Pipeline.Source.Name);
        var availableInputRows
            = SynchronizeParameters.ImportDatabaseRow.TableRows?.Where(row => row.Type == ObjectType.HevoSource).ToList();
        // No matching linked source or no imported source rows means there is nothing to connect.
        if (sourceLinkedSource == null || availableInputRows.Count == 0)
        {
            return new List<DataProcessRow>();
        }

        // Keys are table names. When a documented database holds two tables with the same name,
        // only the first one is used.
        var tables = LinkedSourcesHelper.GetTablesForLinkedSourceId(sourceLinkedSource.Id)
            .Where(table => table?.Name != null)
            .GroupBy(table => table.Name)
            .ToDictionary(group => group.Key, group => group.First());

        var result = new List<DataProcessRow>();

        // Rows whose name is absent from the linked database are skipped; the name comparison is
        // exact.
        foreach (var inputRow in availableInputRows)
        {
            if (tables.TryGetValue(inputRow.Name, out var sourceExternal))
            {
                var processRow = new DataProcessRow
                {
                    Name = inputRow.Name,
                    ParentObjectType = inputRow.Type,
                    ParentId = inputRow.ObjectId,
                    ParentExternalId = inputRow.ExternalId,
                    ParentSchema = inputRow.Schema,
                    ParentName = inputRow.Name,
                    Source = UserTypeEnum.UserType.Hevo,
                    LinkedSourceId = inputRow.LinkedSourceId
                };

                result.Add(processRow);

                var inputFlowObject = new SynchronizationDataFlowObject(sourceExternal, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));
                var outputFlowObject = new SynchronizationDataFlowObject(inputRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));
                var inputDataFlowRow = new DataFlowRow(processRow, inputFlowObject, ManagingRowsEnum.ManagingRows.New);
                var outputDataFlowRow = new DataFlowRow(processRow, outputFlowObject, ManagingRowsEnum.ManagingRows.New);

                processRow.InflowRows.Add(inputDataFlowRow);
                processRow.OutflowRows.Add(outputDataFlowRow);
            }
        }

        return result;
    }

    /// <summary>
    /// Links each Hevo destination row to the same-named table in the destination's linked
    /// database, flowing from the Hevo row to the external table, with column flows matched by
    /// exact column name.
    /// </summary>
    private List<DataProcessRow> GetDestinationLinkedSourcesLineage()
    {
        if (Pipeline?.Destination?.Name == null)
        {
            return new List<DataProcessRow>();
        }

        var destinationLinkedSource = SynchronizeParameters.ImportDatabaseRow.LinkedSourceRows?.FirstOrDefault(row => row.Name == Pipeline.Destination.Name);

        var availableDestinationRows
            = SynchronizeParameters.ImportDatabaseRow.TableRows?.Where(row => row.Type == ObjectType.HevoDestination).ToList();

        if (destinationLinkedSource == null || availableDestinationRows.Count == 0)
        {
            return new List<DataProcessRow>();
        }
        var destinationExternalDatabaseTables = LinkedSourcesHelper.GetTablesForLinkedSourceId(destinationLinkedSource.Id);

        var result = new List<DataProcessRow>();

        // Loops over external tables, so each external table with a matching name creates its own
        // process for the same destination row.
        foreach (var destinationExternal in destinationExternalDatabaseTables)
        {
            var destinationRow = availableDestinationRows.FirstOrDefault(row => row.Name == destinationExternal.Name);
            if (destinationRow != null)
            {
                var processRow = new DataProcessRow
                {
                    Name = destinationRow.Name,
                    ParentObjectType = destinationRow.Type,
                    ParentId = destinationRow.ObjectId,
                    ParentExternalId = destinationRow.ExternalId,
                    ParentSchema = destinationRow.Schema,
                    ParentName = destinationRow.Name,
                    Source = UserTypeEnum.UserType.Hevo,
                    LinkedSourceId = destinationRow.LinkedSourceId
                };

                result.Add(processRow);

                var inputFlowObject = new SynchronizationDataFlowObject(destinationRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow));
                var outputFlowObject = new SynchronizationDataFlowObject(destinationExternal, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow));
                var inputDataFlowRow = new DataFlowRow(processRow, inputFlowObject, ManagingRowsEnum.ManagingRows.New);
                var outputDataFlowRow = new DataFlowRow(processRow, outputFlowObject, ManagingRowsEnum.ManagingRows.New);

                processRow.InflowRows.Add(inputDataFlowRow);
                processRow.OutflowRows.Add(outputDataFlowRow);

                // columns
                var sourceColumns = UnitOfWork.Column.GetDataByTable(destinationRow.ObjectId, true);
                // The external table's Id is used as the table id for loading its stored columns.
                var targetColumns = UnitOfWork.Column.GetDataByTable(destinationExternal.Id, true);
                // Column flows are added only for names present on both sides; both column types
                // are recorded as plain columns.
                foreach (var sourceColumn in sourceColumns)
                {
                    var targetColumn = targetColumns.FirstOrDefault(row => row.Name == sourceColumn.Name);
                    if (targetColumn != null)
                    {
                        var columnRow = new DataLineageColumnsFlowRow
                        {
                            RowState = ManagingRowsEnum.ManagingRows.New,
                            InflowColumnId = sourceColumn.ColumnId,
                            InflowColumnName = sourceColumn.Name,
                            InflowColumnType = SharedObjectTypeEnum.TypeToString(ObjectType.Column),
                            InflowRow = inputDataFlowRow,
                            OutflowColumnId = targetColumn.ColumnId,
                            OutflowColumnName = targetColumn.Name,
                            OutflowColumnType = SharedObjectTypeEnum.TypeToString(ObjectType.Column),
                            OutflowRow = outputDataFlowRow,
                            ProcessRow = processRow,
                            Source = UserTypeEnum.UserType.HevoJobs
                        };
                        processRow.Columns.Add(columnRow);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Source-side processes come before destination-side ones in the result.
    /// </summary>
    private List<DataProcessRow> GetLinkedSourcesLineage()
    {
        var result = new List<DataProcessRow>();
        var sourceLineage = GetSourceLinkedSourcesLineage();
        result.AddRange(sourceLineage);
        var destinationLineage = GetDestinationLinkedSourcesLineage();
        result.AddRange(destinationLineage);
        return result;
    }

    /// <summary>
    /// Combines transformation, mapping and linked-source lineage in that order; the cache and
    /// cancellation token are not consulted, and every stage relies on rows imported earlier.
    /// </summary>
    public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
    {
        var result = new List<DataProcessRow>();

        var transformationLineage = GetTransformationLineage();
        result.AddRange(transformationLineage);

        var mappingLineage = GetMappingLineage();
        result.AddRange(mappingLineage);

        var linkedSourcesLineage = GetLinkedSourcesLineage();
        result.AddRange(linkedSourcesLineage);
        return result;
    }

    /// <summary>
    /// Reports success with no parameters, since pipelines expose none.
    /// </summary>
    public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
    {
        return new ParametersSynchronizationResult(true);
    }
    /// <summary>
    /// Dependencies, relations, triggers and unique constraints are reported as unsuccessful with
    /// no data.
    /// </summary>
    public override Brivitro.Import.Models.SynchronizationResults.DependenciesSynchronizationResult GetDependencies(string query)
    {
        return new DependenciesSynchronizationResult(false);
    }

    public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new RelationsSynchronizationResult(false);
    }
    public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new TriggersSynchronizationResult(false);
    }
    public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
    {
        return new UniqueConstraintsSynchronizationResult(false);
    }
}
