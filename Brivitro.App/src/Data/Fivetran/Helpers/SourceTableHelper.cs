/*
 * Builds lookup dictionaries of table objects and caches each one in a field. The first call fills
 * the cache, and later calls return the same instance. One dictionary keys linked sources' tables
 * by external id, schema and name; the other keys SQL Server Online tables by database and table
 * name.
 */
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.Fivetran.Helpers;

internal class SourceTableHelper
{
    private Dictionary<SourceTableKey, TableObject> sourceTablesDictionary;
    private Dictionary<string, TableObject> sourceTablesForMicrosoftListsDictionary;

    internal SourceTableHelper()
    {
    }

    internal Dictionary<SourceTableKey, TableObject> GetSourceTablesDictionary(IEnumerable<LinkedSourceRow> linkedSourceRows, string databaseName)
    {
        // Once the cache is filled, later calls return it and ignore their arguments.
        if (sourceTablesDictionary.IsNullOrEmpty())
        {
            // Rows whose ExternalId equals databaseName are skipped. Schema and name are
            // lowercased, so Sales.Orders and sales.orders from one source share a key, and the
            // first table wins.
            sourceTablesDictionary = linkedSourceRows.Where(linkedSource => linkedSource.ExternalId != databaseName)
                .SelectMany(sourceLinkedSource => LinkedSourcesHelper.GetTablesForLinkedSourceId(sourceLinkedSource.Id)
                    .Select(sourceTable => new
                    {
                        Key = new SourceTableKey(sourceLinkedSource.ExternalId, sourceTable.Schema.ToLower(), sourceTable.Name.ToLower()),
                        Value = sourceTable
                    }))
                .GroupBy(x => x.Key)
                .ToDictionary(x => x.Key, x => x.First().Value);
        }

        return sourceTablesDictionary;
    }

    internal Dictionary<string, TableObject> GetSourceTablesForMicrosoftListsDictionary(IEnumerable<TableObject> tableObjects)
    {
        if (sourceTablesForMicrosoftListsDictionary.IsNullOrEmpty())
        {
            // The key is the lowercased database and table name joined by an underscore, so Lists
            // and Tasks give lists_tasks. A repeated key makes ToDictionary throw.
            sourceTablesForMicrosoftListsDictionary = tableObjects.Where(x => x.DatabaseTypeEnum == SharedDatabaseTypeEnum.DatabaseType.SQLServerOnline)
                .ToDictionary(tableObject => $"{tableObject.DatabaseName}_{tableObject.Name}".ToLower(),
                    tableObject => tableObject);
        }

        return sourceTablesForMicrosoftListsDictionary;
    }

    /// <summary>
    /// A record struct gives value equality, so keys built separately still match.
    /// </summary>
    internal record struct SourceTableKey(string ExternalId, string Schema, string Name);
}
