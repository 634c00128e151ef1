/*
 * Groups data lineage processes that share one parent (id and object type) and holds their flows
 * and column flows loaded from the database. The constructor takes one group of parent/process
 * pairs. SetObjectFlowsInDb links flows only to processes already in ProcessesInDb, so
 * SetProcessesInDb must run first.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.General.DataLineage
{
    [System.Diagnostics.DebuggerDisplay(
        "ParentType = {ProcessParentType}, ParentId = {ProcessParentId}")]
    public class LineageParent
    {
        public List<DataProcessRow> DataProcesses { get; } = new();
        public List<DataProcessRow> ProcessesInDb { get; private set; } = new();
        public List<DataFlowRow> AddedAndSkippedFlows { get; set; } = new();
        public List<DataLineageColumnsFlowRow> ExistingColumnFlows { get; private set; } = new();
        public List<DataLineageColumnsFlowRow> AllAddedColumnFlows { get; set; } = new();
        public BindingList<DataFlowRow> FlowsInDB { get; private set; } = new();

        public record struct ParentInfo(
            int? Id,
            SharedObjectTypeEnum.ObjectType? Type);

        public LineageParent(IGrouping<ParentInfo, (ParentInfo, DataProcessRow)> group)
        {
            ProcessParentId = group.Key.Id;
            ProcessParentType = group.Key.Type;

            // Processes are sorted by ProcessOrder, with Name breaking ties; only the process part
            // of each pair is kept, as the group key already holds the parent.
            DataProcesses = group
                .Select(x => x.Item2)
                .OrderBy(x => x.ProcessOrder)
                .ThenBy(x => x.Name).ToList();
        }

        public int? ProcessParentId { get; set; }
        public SharedObjectTypeEnum.ObjectType? ProcessParentType { get; set; } = null;

        public void SetProcessesInDb(List<DataProcessRow> processesInDb)
        {
            ProcessesInDb = processesInDb;
        }

        public void SetObjectFlowsInDb(BindingList<DataFlowRow> flowsInDb)
        {
            foreach (var process in ProcessesInDb)
            {
                // Flows whose ProcessId matches no stored process are linked to no process but are
                // still kept in FlowsInDB.
                var processFlows = new BindingList<DataFlowRow>(flowsInDb
                    .Where(x => x.ProcessId == process.Id).ToList());

                FixFlowsReferencesInProcess(process, processFlows);
            }

            FlowsInDB = flowsInDb;
        }

        public void SetColumnsFlowsInDb(List<DataLineageColumnsFlowRow> columnFlowsInDb)
        {
            // A column flow is kept only when both ends are set, each by a positive id or a text
            // value; e.g. InflowId 0 with no inflow text drops the row.
            ExistingColumnFlows = columnFlowsInDb
            .Where(x => x.InflowId > 0 || x.HasInflowTextValue)
            .Where(x => x.OutflowId > 0 || x.HasOutflowTextValue).ToList();
        }

        private static void FixFlowsReferencesInProcess(DataProcessRow process, BindingList<DataFlowRow> processFlows)
        {
            if (processFlows == null)
            {
                return;
            }

            foreach (var flow in processFlows)
            {
                flow.Process = process;
            }

            // Each flow goes to InflowRows or OutflowRows by comparing its Direction text with the
            // enum's string form; a flow matching neither is in neither list, and these lists
            // replace any the process had.
            process.InflowRows = new BindingList<DataFlowRow>(processFlows
                .Where(x => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)).ToList());
            process.OutflowRows = new BindingList<DataFlowRow>(processFlows
                .Where(x => x.Direction == FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)).ToList());
        }
    }
}
