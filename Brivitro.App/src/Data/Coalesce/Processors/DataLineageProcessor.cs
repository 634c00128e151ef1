using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.Coalesce.DataLineage;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.CoalesceConnector;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Tables.Tables;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.Coalesce.Processors;

/// <summary>
/// Processor for extracting data lineage information from Coalesce metadata.
/// Handles the analysis of node flows and creation of data processes representing the lineage.
/// </summary>
public class DataLineageProcessor
{
    /// <summary>
    /// Main method to analyze workspace metadata from Coalesce
    /// and extract data lineage information - mapping job -> sources -> targets
    /// </summary>
    public List<DataProcessRow> ProcessDataLineage(
        IImportDatabaseRow databaseRow,
        List<NodeDetails> nodes,
        List<TableObject> sourceTables)
    {
        // Get all worker nodes as a dictionary for faster lookups
        var workerNodeDict = databaseRow.TableRows
            .Where(x => x.ObjectTypeValue == SharedObjectTypeEnum.ObjectType.DataLineageProcess && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Create)
            .ToDictionary(o => o.ExternalId, o => o);

        // Turns node-to-node dependencies into flow records: each transformation step with its
        // sources and targets.
        var lineageBuilder = new WorkspaceFlowProcessBuilder(nodes);

        // Build the flow records - defining sources, worker and targets
        List<FlowRecord> lineageDict = lineageBuilder.BuildLineageDictionary();

        // Build column lineage mappings from all nodes
        var columnLineageBuilder = new ColumnLineageBuilder();
        // Column lineage is built from all nodes, not only the filtered ones. Unmatched references
        // are dropped there.
        List<ColumnLineageRecord> columnLineageRecords = columnLineageBuilder.BuildColumnLineage(nodes);

        // Create source table processes for each node in the flow
        var tableBuilder = new SourceTableProcessBuilder(workerNodeDict, lineageDict, columnLineageRecords);
        var dataLineageProcesses = new List<DataProcessRow>();
        // Only tables found in GetLinkedSourcesForObjects become source processes. With none, the
        // result is empty.
        dataLineageProcesses.AddRange(tableBuilder.CreateSourceTableProcesses(sourceTables));


        return dataLineageProcesses;
    }
}
