/*
 * Gathers Snowflake access-history rows as the base class runs its queries, then turns them into
 * data lineage. GetObjectFromReader sorts each row into a root or leaf list. Root rows also become
 * named query objects whose ExternalId is the row hash. GetDataLineage must run after the rows are
 * read, because it uses both lists. It first fills tablesDictionary from the stored Snowflake
 * databases. It then creates one process per matched root or leaf record.
 * AddFlowToAccessHistoryProcess adds the table and column flows, using GetTableColumn's cache of
 * columns.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.Snowflake;
using Brivitro.App.Data.SnowflakeEnterpriseLineage.Helpers;
using Brivitro.App.Data.SnowflakeEnterpriseLineage.Models;
using Brivitro.App.Data.SnowflakeEnterpriseLineage.Models.AccessHistoryJsonModels;
using static Brivitro.App.StaticData;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Log.Error;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading;
using static Brivitro.Import.Interfaces.ImportProgressTaskEnum;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage;

internal class SynchronizeSnowflakeEnterpriseLineage : SynchronizeSnowflake
{
  private readonly SynchronizeSnowflakeEnterpriseLineageQueryCommands commands;
  public override SynchronizeSnowflakeEnterpriseLineageQueryCommands Commands => commands;

  // for lines in data lineage
  private readonly Dictionary<(int TableId, string ColumnName), ColumnObject> columnsDictionary = [];
  /// <summary>
  /// Keyed by database, schema and table name. If several stored Snowflake databases share a key,
  /// the one on the current host wins; otherwise the first one read keeps the key.
  /// </summary>
  private readonly Dictionary<(string DatabaseName, string Schema, string TableName), TableByDatabaseIdObject> tablesDictionary = [];
  /// <summary>
  /// Filled by GetObjectFromReader and read by GetDataLineage. Root records are kept even when
  /// GetScriptObject filters them out.
  /// </summary>
  private readonly List<AccessHistoryObject> rootAccessHistoryObjects = [];
  private readonly List<AccessHistoryObject> leafAccessHistoryObjects = [];

  // for scripts
  private readonly Counter<CounterKey> scriptCounter = new();
  /// <summary>
  /// Name given to the data process built for each root query.
  /// </summary>
  private const string ROOT_DATA_PROCESS_NAME = "Root Process";

  public SynchronizeSnowflakeEnterpriseLineage(Classes.Synchronize.SynchronizeParameters synchronizeParameters)
    : base(synchronizeParameters)
  {
    commands = new SynchronizeSnowflakeEnterpriseLineageQueryCommands(synchronizeParameters);
  }

  protected override IEnumerable<Model.Data.Object.ObjectSynchronizationObject> ExecuteQuery(ImportQuery query)
  {
    return base.ExecuteQuery(query);
  }

  /// <summary>
  /// Only access-history queries produce objects, and only from a DbDataReader. Leaf rows are
  /// stored but return null, so only root rows can become synchronized objects.
  /// </summary>
  protected override ObjectSynchronizationObject GetObjectFromReader(IDataReader dr, ImportQuery query, List<SynchronizeCustomFieldData> objectsToLoadCustomFields)
  {
    ObjectSynchronizationObject result = null;

    if (query.ObjectType == FilterObjectTypeEnum.FilterObjectType.SnowflakeEnterpriseLineageAccessHistory)
    {
      if (dr is not DbDataReader dbDataReader)
        return null;
      var accessHistoryObject = new AccessHistoryObject(dbDataReader);
      if (accessHistoryObject.IsRoot)
      {
        rootAccessHistoryObjects.Add(accessHistoryObject);
        result = GetScriptObject(accessHistoryObject);
      }
      else
      {
        leafAccessHistoryObjects.Add(accessHistoryObject);
      }
    }
    return result;
  }

  /// <summary>
  /// Each part and separator is added only when the part before it exists. For example, date D,
  /// type T, database SALES, schema PUBLIC and counter value 7 give "D - T: SALES.PUBLIC - 00007".
  /// With every part empty, the name is just "00007".
  /// </summary>
  private ObjectSynchronizationObject GetScriptObject(AccessHistoryObject accessHistoryObject)
  {
    var name = new StringBuilder();

    var sortableDate = StaticHelpers.GetSortableDate(accessHistoryObject.EndTIme);
    if (!string.IsNullOrWhiteSpace(sortableDate))
    {
      name.Append(sortableDate);
    }

    var formattedQueryType = StaticHelpers.FormatQueryType(accessHistoryObject.QueryType);
    if (!string.IsNullOrEmpty(formattedQueryType))
    {
      if (name.Length > 0)
      {
        name.Append(" - ");
      }
      name.Append(formattedQueryType);
    }

    if (name.Length > 0)
    {
      if (!string.IsNullOrWhiteSpace(accessHistoryObject.DatabaseName) || !string.IsNullOrWhiteSpace(accessHistoryObject.SchemaName))
      {
        name.Append(": ");
      }
    }

    if (!string.IsNullOrWhiteSpace(accessHistoryObject.DatabaseName))
    {
      name.Append(accessHistoryObject.DatabaseName);
      if (!string.IsNullOrWhiteSpace(accessHistoryObject.SchemaName))
      {
        name.Append('.');
      }
    }

    if (!string.IsNullOrWhiteSpace(accessHistoryObject.SchemaName))
    {
      name.Append(accessHistoryObject.SchemaName);
    }

    if (name.Length > 0)
    {
      name.Append(" - ");
    }
    // The counter entry is shared by all scripts with the same database, schema and raw query
    // type.
    var nameCounter = scriptCounter[new CounterKey(accessHistoryObject.DatabaseName, accessHistoryObject.SchemaName, accessHistoryObject.QueryType)];
    name.Append($"{nameCounter:D5}");

    var finalName = name.ToString();
    // The filter is checked against the finished name, so a filtered root gets no object and later
    // no lineage process.
    if (SynchronizeParameters.IsObjectFilteredOut(finalName, FilterObjectTypeEnum.FilterObjectType.SnowflakeEnterpriseLineageAccessHistory))
    {
      return null;
    }

    return new ObjectSynchronizationObject()
    {
      ExternalId = accessHistoryObject.Hash,
      Name = finalName,
      Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SnowflakeQuery),
      Definition = accessHistoryObject.QueryText
    };
  }

  /// <summary>
  /// Links each access-history record to a synchronized row through the root hash, then builds
  /// outflows to modified tables and inflows from their direct sources.
  /// </summary>
  public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, CancellationToken cancellationToken)
  {
    var rows = new List<DataProcessRow>();
    // Rows without an ExternalId are dropped. When several rows share an id, the first one is
    // used.
    var rowsFromQueries = SynchronizeParameters.TableRows.GroupBy(row => row.ExternalId)
      .Where(rowGroup => rowGroup.Key != null)
      .ToDictionary(rowGroup => rowGroup.Key, rowGroup => rowGroup.First());

    // The type match is exact and case-sensitive.
    foreach (var database in UnitOfWork.Database.GetData().Where(db => db.Type.Equals("SNOWFLAKE")))
    {
      var currentHost = database.Host.Equals(SynchronizeParameters.Host);
      foreach (var table in UnitOfWork.Table.GetTablesByDatabase(database.Id, null, true))
      {
        var key = (database.Name, table.Schema, table.Name);

        if (!tablesDictionary.ContainsKey(key) || currentHost)
        {
          tablesDictionary[key] = table;
        }
      }
    }

    foreach (var accessHistoryObject in rootAccessHistoryObjects)
    {
      // A root needs a synchronized row, which it lacks if it was filtered out, and at least one
      // modified object.
      if (rowsFromQueries.TryGetValue(accessHistoryObject.Hash, out var row) &&
          !accessHistoryObject.ObjectsModified.IsNullOrEmpty())
      {
        var process = StaticHelpers.CreateAccessHistoryDataProcessRow(ROOT_DATA_PROCESS_NAME, row, accessHistoryObject);
        rows.Add(process);
        ProgressManager?.UpdateRowObjects(ImportProgressTask.DownloadObjects, 1);

        // Kept per process so each source table gets just one inflow, however many target columns
        // read from it.
        var alreadySeenSourceObjectsName = new Dictionary<string, DataFlowRow>();
        foreach (var targetObject in accessHistoryObject.ObjectsModified)
        {
          AddFlowToAccessHistoryProcess(process, targetObject, alreadySeenSourceObjectsName);
        }
      }
    }

    // Numbers the leaf processes under each root hash. The index is shown with three digits, so
    // their names sort within the root's row.
    var processesIndexesPerQueryHash = new Counter<string>();
    foreach (var accessHistoryObject in leafAccessHistoryObjects)
    {
      // Leaf processes hang on the root query's synchronized row, found through RootQueryHash, not
      // through their own hash.
      if (!string.IsNullOrEmpty(accessHistoryObject.RootQueryHash) &&
          rowsFromQueries.TryGetValue(accessHistoryObject.RootQueryHash, out var row) &&
          !accessHistoryObject.ObjectsModified.IsNullOrEmpty())
      {
        var index = processesIndexesPerQueryHash[accessHistoryObject.RootQueryHash];

        string formattedQueryType = StaticHelpers.FormatQueryType(accessHistoryObject.QueryType);
        var process = StaticHelpers.CreateAccessHistoryDataProcessRow($"{index:D3} - {formattedQueryType}", row, accessHistoryObject);

        rows.Add(process);
        ProgressManager?.UpdateRowObjects(ImportProgressTask.DownloadObjects, 1);

        var alreadySeenSourceObjectsName = new Dictionary<string, DataFlowRow>();
        foreach (var targetObject in accessHistoryObject.ObjectsModified)
        {
          AddFlowToAccessHistoryProcess(process, targetObject, alreadySeenSourceObjectsName);
        }
      }
    }

    return rows;
  }

  /// <summary>
  /// Any object name that does not split into exactly three dot-separated parts is logged and
  /// skipped, as is a table missing from tablesDictionary.
  /// </summary>
  private void AddFlowToAccessHistoryProcess(DataProcessRow process, ObjectModified objectModified, Dictionary<string, DataFlowRow> alreadySeenSourceObjectsName)
  {
    var objectName = objectModified.ObjectName;
    var fqn = objectName.Split('.');

    if (fqn.Length != 3)
    {
      ErrorLog.WriteExecutionLog(Environment.NewLine + "Can not properly split \"" + objectName + "\"");
      return;
    }

    var databaseName = fqn[0];
    var schema = fqn[1];
    var tableName = fqn[2];

    if (!tablesDictionary.TryGetValue((databaseName, schema, tableName), out var table))
    {
      ErrorLog.WriteExecutionLog(Environment.NewLine + "Can not find table \"" + objectName + "\" in the database");
      return;
    }

    // One outflow per modified object. Every column flow below ends at this flow.
    var processToTableFlow = StaticHelpers.AddFlowToProcess(process, table, FlowDirectionEnum.Direction.Outflow);

    var targetColumns = objectModified.Columns ?? [];

    foreach (var targetColumn in targetColumns)
    {
      var destinationColumn = GetTableColumn(table.Id, targetColumn.ColumnName);

      foreach (var sourceObject in targetColumn.DirectSources ?? [])
      {
        // A null source name becomes empty. It then splits into one part and is logged as
        // unsplittable.
        var sourceObjectName = sourceObject.ObjectName ?? string.Empty;

        var sourceFqn = sourceObjectName.Split('.');
        if (sourceFqn.Length != 3)
        {
          ErrorLog.WriteExecutionLog(Environment.NewLine + "Can not properly split \"" + sourceObjectName + "\"");
          continue;
        }

        var sourceObjectDatabaseName = sourceFqn[0];
        var sourceSchema = sourceFqn[1];
        var sourceTableName = sourceFqn[2];

        if (!tablesDictionary.TryGetValue((sourceObjectDatabaseName, sourceSchema, sourceTableName), out var sourceTable))
        {
          ErrorLog.WriteExecutionLog(Environment.NewLine + "Can not find table \"" + sourceObjectName + "\" in the database");
          continue;
        }

        // The first time a source appears it creates the inflow, and later column flows reuse it.
        // The table-level inflow is added even when no column flow follows.
        if (!alreadySeenSourceObjectsName.ContainsKey(sourceObjectName))
        {
          var processFromTableFlow = StaticHelpers.AddFlowToProcess(process, sourceTable, FlowDirectionEnum.Direction.Inflow);
          alreadySeenSourceObjectsName[sourceObjectName] = processFromTableFlow;
        }

        if (!string.IsNullOrEmpty(sourceObject.ColumnName))
        {
          var sourceColumn = GetTableColumn(sourceTable.Id, sourceObject.ColumnName);
          // A column flow needs both columns to resolve. A column missing from the stored table
          // skips only that pair.
          if (sourceColumn != null && destinationColumn != null)
          {
            StaticHelpers.AddColumnFlowToProcess(process, sourceColumn, alreadySeenSourceObjectsName[sourceObjectName], destinationColumn, processToTableFlow);
          }
        }
      }
    }
  }

  /// <summary>
  /// Cache-backed column lookup. On a miss, all columns of the table are loaded at once. A name
  /// that is still missing is stored as null, so repeated misses for it do not query the table
  /// again. Example: asking for table 5, column "X" when it is absent loads table 5's columns,
  /// caches (5, "X") as null and returns null.
  /// </summary>
  private ColumnObject GetTableColumn(int tableId, string columnName)
  {
    if (columnsDictionary.TryGetValue((tableId, columnName), out var columnObject))
    {
      return columnObject;
    }

    foreach (var column in UnitOfWork.Column.GetColumnsByTableId(tableId))
    {
      columnsDictionary[(tableId, column.Name)] = column;
    }

    if (!columnsDictionary.ContainsKey((tableId, columnName)))
    {
      columnsDictionary[(tableId, columnName)] = null;
    }

    return columnsDictionary[(tableId, columnName)];
  }

  /// <summary>
  /// Record value equality makes equal database, schema and query type values share one counter
  /// entry.
  /// </summary>
  private record CounterKey(string DatabaseName, string SchemaName, string QueryType);
}
