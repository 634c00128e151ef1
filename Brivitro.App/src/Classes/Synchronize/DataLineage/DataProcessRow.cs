using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.Import.Models;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DataLineage
{
    /// <summary>
    /// One lineage process of an object: the flows that come into it and go out of it and the
    /// column flows between them, with the state the import gives it.
    /// </summary>
    public class DataProcessRow
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public string Script { get; set; }
        public string Language { get; set; }
        public string ExternalId { get; set; }
        public int? LinkedSourceId { get; set; }
        public int? ProcessOrder { get; set; }
        public bool BlockEdit { get; set; }
        public string CreatedBy { get; set; }

        /// <summary>
        /// The object the process belongs to.
        /// </summary>
        public int? ParentId { get; set; }
        public string ParentName { get; set; }
        public string ParentSchema { get; set; }
        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; set; }
        public string ParentExternalId { get; set; }
        public int? DatabaseId { get; set; }

        public UserTypeEnum.UserType? Source { get; set; }
        public LineageSourceEnum.LineageSource LineageSource { get; set; }
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
        public SynchronizeStateEnum.SynchronizeState Status { get; set; }

        public BindingList<DataFlowRow> InflowRows { get; set; } = new BindingList<DataFlowRow>();
        public BindingList<DataFlowRow> OutflowRows { get; set; } = new BindingList<DataFlowRow>();
        public List<DataLineageColumnsFlowRow> Columns { get; set; } = new List<DataLineageColumnsFlowRow>();

        public string DisplayName => Name;

        /// <summary>
        /// The external id when the source gives one, otherwise the name; tells processes of one
        /// parent apart.
        /// </summary>
        public string ExternalIdOrName => string.IsNullOrEmpty(ExternalId) ? Name : ExternalId;

        public DataProcessRow()
        {
        }

        public DataProcessRow(SynchronizationDataProcessObject processObject)
        {
            Name = processObject.Name;
            Description = processObject.Description;
            Script = processObject.Script;
            Language = processObject.Language;
            ExternalId = processObject.ExternalId;
            LinkedSourceId = processObject.LinkedSourceId;
            ProcessOrder = processObject.ProcessOrder;
            ParentId = processObject.ParentId;
            ParentName = processObject.ParentName;
            ParentSchema = processObject.ParentSchema;
            ParentObjectType = SharedObjectTypeEnum.StringToType(processObject.ParentObjectType);
            ParentExternalId = processObject.ParentExternalId;
            DatabaseId = processObject.DatabaseId;
            Source = UserTypeEnum.ObjectToType(processObject.Source);
            if (processObject.LineageSource.HasValue)
            {
                LineageSource = processObject.LineageSource.Value;
            }
        }

        /// <summary>
        /// A process of the given parent object; the parent's fields override those of the
        /// process object.
        /// </summary>
        public DataProcessRow(SynchronizationDataProcessObject processObject, ObjectRow parentObject)
            : this(processObject)
        {
            if (parentObject == null)
            {
                return;
            }

            ParentId = parentObject.ObjectId;
            ParentName = parentObject.Name;
            ParentSchema = parentObject.Schema;
            ParentObjectType = parentObject.ObjectTypeValue;
            ParentExternalId = parentObject.ExternalId;
            DatabaseId = parentObject.DatabaseId;
        }

        /// <summary>
        /// The inflows or the outflows of the process.
        /// </summary>
        public BindingList<DataFlowRow> GetRows(FlowDirectionEnum.Direction direction)
        {
            return direction == FlowDirectionEnum.Direction.Inflow ? InflowRows : OutflowRows;
        }

        /// <summary>
        /// Takes over the flows and column flows of the given processes, so they become flows of
        /// this process.
        /// </summary>
        public void MoveFlowsFromProcesses(IEnumerable<DataProcessRow> processes)
        {
            if (processes == null)
            {
                return;
            }

            foreach (var process in processes.Where(x => x != null && x != this))
            {
                foreach (var flow in process.InflowRows)
                {
                    flow.Process = this;
                    InflowRows.Add(flow);
                }

                foreach (var flow in process.OutflowRows)
                {
                    flow.Process = this;
                    OutflowRows.Add(flow);
                }

                foreach (var columnFlow in process.Columns)
                {
                    columnFlow.ProcessRow = this;
                    Columns.Add(columnFlow);
                }

                process.InflowRows.Clear();
                process.OutflowRows.Clear();
                process.Columns.Clear();
            }
        }
    }
}
