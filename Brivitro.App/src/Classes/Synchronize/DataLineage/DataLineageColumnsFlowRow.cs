using System.Collections.Generic;
using System.Drawing;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DataLineage
{
    /// <summary>
    /// One column flow of a process: an inflow column (or a text value) that feeds an outflow
    /// column (or a text value), with the transformation and where it stands in the script.
    /// </summary>
    public class DataLineageColumnsFlowRow
    {
        private readonly BaseCustomFieldsSupport customFieldsSupport;

        public int Id { get; set; }
        public int? DataColumnsFlowId { get; set; }
        public DataProcessRow ProcessRow { get; set; }

        public DataFlowRow InflowRow { get; set; }
        public int? InflowColumnId { get; set; }
        public string InflowColumnName { get; set; }
        public string InflowColumnType { get; set; }
        public string InflowColumnPath { get; set; }
        public Image InflowColumnImage { get; set; }
        public FlowTextValueTypeEnum.FlowTextValueType? InflowTextValueType { get; set; }
        public TextValueObject InflowTextValueObject { get; set; }

        public DataFlowRow OutflowRow { get; set; }
        public int? OutflowColumnId { get; set; }
        public string OutflowColumnName { get; set; }
        public string OutflowColumnType { get; set; }
        public string OutflowColumnPath { get; set; }
        public Image OutflowColumnImage { get; set; }
        public FlowTextValueTypeEnum.FlowTextValueType? OutflowTextValueType { get; set; }
        public TextValueObject OutflowTextValueObject { get; set; }

        public string Transformation { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The flow was made by the program and the user may not edit it.
        /// </summary>
        public bool BlockEdit { get; set; }
        public bool IsDirect { get; set; }
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public int? IndexFrom { get; set; }
        public int? IndexTo { get; set; }

        public UserTypeEnum.UserType? Source { get; set; }
        public LineageSourceEnum.LineageSource LineageSource { get; set; }
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
        public SynchronizeStateEnum.SynchronizeState Status { get; set; }

        /// <summary>
        /// The id of the inflow object's flow row, 0 when it has none yet.
        /// </summary>
        public int InflowId => InflowRow?.Id ?? 0;

        /// <summary>
        /// The id of the outflow object's flow row, 0 when it has none yet.
        /// </summary>
        public int OutflowId => OutflowRow?.Id ?? 0;

        public bool HasInflowTextValue => InflowTextValueObject != null;
        public bool HasOutflowTextValue => OutflowTextValueObject != null;

        public DataLineageColumnsFlowRow()
        {
        }

        public DataLineageColumnsFlowRow(BaseCustomFieldsSupport customFieldsSupport)
        {
            this.customFieldsSupport = customFieldsSupport;
        }

        /// <summary>
        /// The inflow and outflow rows of this column flow that are set.
        /// </summary>
        public IEnumerable<DataFlowRow> GetNotNullFlows()
        {
            if (InflowRow != null)
            {
                yield return InflowRow;
            }

            if (OutflowRow != null)
            {
                yield return OutflowRow;
            }
        }
    }
}
