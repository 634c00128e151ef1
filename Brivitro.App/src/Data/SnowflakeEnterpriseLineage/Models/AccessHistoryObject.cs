/*
 * Turns one row of the lineage result set into a record of a Snowflake query and the objects and
 * columns it wrote. The constructor runs Initialize, which copies the scalar columns from the
 * reader and then parses the OBJECTS_MODIFIED JSON into ObjectModified, Column and DirectSource
 * objects. ROOT_QUERY_ID separates top-level queries from child statements, and ROOT_QUERY_HASH
 * carries the parent's hash.
 */
using Brivitro.App.Data.SnowflakeEnterpriseLineage.Models.AccessHistoryJsonModels;
using Brivitro.Data.Base;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Log.Error;
using Brivitro.Model.Data.Object;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage.Models;

public class AccessHistoryObject : IInitializable
{
    public string QueryId { get; private set; }
    public string QueryText { get; private set; }
    public string QueryType { get; private set; }
    public string DatabaseName { get; private set; }
    public string SchemaName { get; private set; }
    public string Hash { get; private set; }
    public DateTime? EndTIme { get; private set; }
    public List<ObjectModified> ObjectsModified { get; private set; }
    public string RootQueryId { get; private set; }
    public string RootQueryHash { get; private set; }

    /// <summary>
    /// A query is a root when its row has no ROOT_QUERY_ID; the lineage query emits NULL there for
    /// every root row.
    /// </summary>
    public bool IsRoot { get => RootQueryId == null; }

    public AccessHistoryObject(DbDataReader data)
    {
        Initialize(data);
    }

    public void Initialize(DbDataReader data)
    {
        QueryId = data.Field<string>("QUERY_ID");
        QueryText = data.Field<string>("QUERY_TEXT");
        QueryType = data.Field<string>("QUERY_TYPE");
        DatabaseName = data.Field<string>("DATABASE_NAME");
        SchemaName = data.Field<string>("SCHEMA_NAME");
        Hash = data.Field<string>("HASH");
        EndTIme = ObjectSynchronizationObject.CheckMinimumDateTime(data.Field<DateTime?>("END_TIME"));
        RootQueryId = data.Field<string>("ROOT_QUERY_ID");
        RootQueryHash = data.Field<string>("ROOT_QUERY_HASH");

        try
        {
            string objectsModified = data.Field<string>("OBJECTS_MODIFIED");
            // DeserializeObject returns null for a JSON null, so the fallback keeps
            // ObjectsModified non-null; root rows without lineage arrive as an empty array and
            // also give an empty list.
            ObjectsModified = JsonConvert.DeserializeObject<List<ObjectModified>>(objectsModified) ?? new();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteExecutionLog($@"{Environment.NewLine}Error while deserializing OBJECTS_MODIFIED for query {QueryId}." +
                $@"Exception: {ex.Message}", type: Shared.Enums.LogTypeEnum.LogType.Warning);
            // Reading or parsing errors are logged as a warning and leave an empty list, so one
            // bad payload does not fail the row, whose scalar fields are already set.
            ObjectsModified = new();
        }
    }
}
