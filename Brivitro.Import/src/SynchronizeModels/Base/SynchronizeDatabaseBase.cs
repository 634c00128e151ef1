/*
 * Abstract base for per-source database synchronization. Subclasses supply Commands and implement
 * counting and reading of objects, columns, parameters, relations, triggers, unique constraints
 * and dependencies, each returning its own result type. The base keeps the ISynchronizeParameters
 * passed to the constructor and derives custom-field support, progress manager, exception handler
 * and SQL dialect from it. The ReadCount overloads add counts into ObjectsCounter, which must be
 * assigned before any of them is called. Optional steps such as details, definitions, linked
 * sources and server time are virtual, with defaults that do nothing or return null.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Models.Synonyms;
using Brivitro.Import.Tools;
using Brivitro.Model.Data;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Linq;

namespace Brivitro.Import.SynchronizeModels.Base;

public abstract class SynchronizeDatabaseBase
{
    /// <summary>
    /// Built once in the constructor. A null parameters object or row leaves the name empty,
    /// because of the null-conditional chain and concatenation with null.
    /// </summary>
    public string errorMessageCaption;
    public abstract SynchronizeDatabaseQueryCommands Commands { get; }

    public ISynchronizeParameters SynchronizeParameters { get; private set; }
    public SynchronizeDatabaseBase(ISynchronizeParameters synchronizeParameters)
    {
        SynchronizeParameters = synchronizeParameters;
        this.errorMessageCaption = "Error while synchronizing database " + SynchronizeParameters?.ImportDatabaseRow?.Name;
    }

    /// <summary>
    /// Unlike ProgressManager and ExceptionHandler, this and the other accessors without "?."
    /// dereference SynchronizeParameters directly and throw if it is null.
    /// </summary>
    public BaseCustomFieldsSupport CustomFieldsSupport => SynchronizeParameters.CustomFieldsSupport;
    protected IImportProgressManager ProgressManager => SynchronizeParameters?.ImportProgressManager;
    protected IImportExceptionHandler ExceptionHandler => SynchronizeParameters?.ImportExceptionHandler;

    public SqlLanguage? SqlDialect => SynchronizeParameters.SqlDialect;

    public bool HasImportUsingCustomFields => SynchronizeParameters.HasImportUsingCustomFields;


    public virtual ObjectsCounter ObjectsCounter { get; set; }
    public IEnumerable<SynchronizeCustomFieldData> GetCustomFieldsData() => CustomFieldsSupport.GetCustomFieldSynchronizationData(HasImportUsingCustomFields);
    /// <summary>
    /// When custom fields are off, returns an empty map without touching CustomFieldsSupport;
    /// GetFieldsIds does the same with an empty array.
    /// </summary>
    public Dictionary<int,string> GetFieldsColumnIndexesAndFieldTitles() => !HasImportUsingCustomFields ? new Dictionary<int, string>() : CustomFieldsSupport.GetFieldsColumnIndexesAndFieldTitles();
    public IEnumerable<int> GetFieldsIds() => !HasImportUsingCustomFields ? Array.Empty<int>() : CustomFieldsSupport.GetOnlyFieldIds();
    public abstract bool CountObjects(ImportQuery query);

    /// <summary>
    /// Counts with no schema go into the fixed "Server level types" bucket. ReadCount(DbDataReader)
    /// uses the same bucket when schema_name reads as null.
    /// </summary>
    public void ReadCount(SharedObjectTypeEnum.ObjectType type, int count)
    {
        ObjectsCounter.AddObjectCounter(SharedObjectTypeEnum.TypeToString(type), "Server level types", count);
    }

    public void ReadCount(SharedObjectTypeEnum.ObjectType type, string schemaName, int count)
    {
        ObjectsCounter.AddObjectCounter(SharedObjectTypeEnum.TypeToString(type), schemaName, count);
    }

    /// <summary>
    /// Registers the type as present in the server-level bucket, counted once; for sources that
    /// report which object types they hold without counting the objects.
    /// </summary>
    public void ReadCount(SharedObjectTypeEnum.ObjectType type)
    {
        ReadCount(type, 1);
    }

    /// <summary>
    /// Registers the type as present in the given schema, counted once.
    /// </summary>
    public void ReadCount(SharedObjectTypeEnum.ObjectType type, string schemaName)
    {
        ReadCount(type, schemaName, 1);
    }

    /// <summary>
    /// Adds one counter per entry. For example, {"dbo": 5, "sales": 2} adds 5 under dbo and 2 under
    /// sales for the same type; an empty dictionary adds nothing.
    /// </summary>
    public void ReadCount(SharedObjectTypeEnum.ObjectType type, Dictionary<string, int> schemasCounter)
    {
        foreach (KeyValuePair<string, int> pair in schemasCounter)
        {
            ReadCount(type, pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// Reads the count, object_type and schema_name columns of the current row. The type is stored
    /// as the text read from the row, not converted through TypeToString as in the typed overloads.
    /// </summary>
    public void ReadCount(DbDataReader reader)
    {
        int count = Convert.ToInt32(reader["count"]);
        string objectTypeString = PrepareValue.ToString(reader["object_type"]);
        string schemaName = PrepareValue.ReaderValueToString(reader, "schema_name") ?? "Server level types";
        ObjectsCounter.AddObjectCounter(objectTypeString, schemaName, count);
    }
    /// <summary>
    /// importedObjects defaults to null, so overrides must cope with its absence.
    /// </summary>
    public abstract ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null);
    public abstract ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize);

    public abstract ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true);
    public virtual void GetObjectsDetails()
    { }
    public abstract RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
    public abstract TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
    public abstract UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
    public abstract DependenciesSynchronizationResult GetDependencies(string query);
    public virtual void PrepareQueriesForGettingProcedureDefinitions()
    { }
    public virtual string GetDefinitionForProcedureObject(ObjectRow row, List<Brivitro.Model.Data.Procedures.Parameters.ParameterSynchronizationObject> parameters = null)
    {
        return null;
    }
    public virtual string GetDefinitionForObject(ObjectRow row)
    {
        return null;
    }
    public virtual void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
    { }

    /// <summary>
    /// Returns without doing anything when either collection is null. Otherwise it wraps the linked
    /// sources in a resolver and calls the overridable GetLinkedSourcesForObjects, which does
    /// nothing unless a subclass overrides it.
    /// </summary>
    public void AssignLinkedSourcesToObjects(IEnumerable<ObjectRow> objects, ObservableCollection<LinkedSourceRow> linkedSources)
    {
        if (objects == null || linkedSources == null)
            return;
        GetLinkedSourcesForObjects(objects, new LinkedSourceIdResolver(linkedSources));
    }

    public virtual List<LinkedSourceRow> GetLinkedSources()
    {
        return null;
    }

    public virtual void ShowMessageOnFinalizingImport()
    {
    }
    /// <summary>
    /// Puts a blank line between queries but not after the last one. For example, ["A","B"] gives
    /// "A", newline, newline, "B", newline; an empty list gives an empty string.
    /// </summary>
    public string CombineQueries(List<string> queries)
    {
        System.Text.StringBuilder query = new System.Text.StringBuilder();
        for (int i = 0; i < queries.Count; i++)
        {
            query.AppendLine(queries[i]);
            if (i != queries.Count - 1)
                query.AppendLine();
        }
        return query.ToString();
    }
    public string CombineQueries(IEnumerable<string> queries)
    {
        return CombineQueries(queries.ToList());
    }
    /// <summary>
    /// Only the Query text of each ImportQuery is combined.
    /// </summary>
    public string CombineQueries(IEnumerable<ImportQuery> queries)
    {
        return CombineQueries(queries.Select(x => x.Query).ToList());
    }

    public List<Synonym> SynonymsCache { get; set; }

    /// <summary>
    /// The default does no work and reports true.
    /// </summary>
    public virtual bool PreCmdImportOperations()
    {
        return true;
    }

    public virtual void SetBackgroundWorkerManager(object backgroundWorkerManager)
    { }

    /// <summary>
    /// The default returns the local machine's current UTC time instead of asking the server; the
    /// nullable return lets overrides report no time.
    /// </summary>
    public virtual DateTime? GetServerTime()
    {
        return DateTime.UtcNow;
    }
}
