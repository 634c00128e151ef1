using System.Drawing;
using Brivitro.App.Tools;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DataLineage
{
    /// <summary>
    /// One object flowing into or out of a lineage process.
    /// </summary>
    public class DataFlowRow
    {
        public int Id { get; set; }
        public int? ProcessId { get; set; }
        public int? ProcessorId { get; set; }
        public DataProcessRow Process { get; set; }

        /// <summary>
        /// Repository id of the object at this end of the flow; 0 when it is not a stored object.
        /// </summary>
        public int ObjectId { get; set; }
        public string Name { get; set; }
        public string Schema { get; set; }
        public string DatabaseName { get; set; }
        public int? DatabaseId { get; set; }
        public SharedObjectTypeEnum.ObjectType? ObjectType { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype? ObjectSubtype { get; set; }
        public string ObjectExternalId { get; set; }

        /// <summary>
        /// FlowDirectionEnum's string form ("IN" or "OUT").
        /// </summary>
        public string Direction { get; set; }
        public UserTypeEnum.UserType? Source { get; set; }
        public LineageSourceEnum.LineageSource LineageSource { get; set; }
        public ManagingRowsEnum.ManagingRows RowState { get; set; }
        public SynchronizeStateEnum.SynchronizeState Status { get; set; }
        public string CreatedBy { get; set; }

        /// <summary>
        /// Whether the caption shows the schema before the name.
        /// </summary>
        public bool ShowSchema { get; set; }
        public string Caption { get; set; }
        public Image Icon { get; set; }

        public string ObjectName
        {
            get => Name;
            set => Name = value;
        }

        /// <summary>
        /// The process's name; the name set here is shown only while the row has no process.
        /// </summary>
        public string ProcessName
        {
            get => Process?.Name ?? processName;
            set => processName = value;
        }

        private string processName;

        public DataFlowRow()
        {
        }

        public DataFlowRow(DataProcessRow process, SynchronizationDataFlowObject flowObject)
            : this(process, flowObject, ManagingRowsEnum.ManagingRows.Added)
        {
        }

        public DataFlowRow(DataProcessRow process, BaseDataFlowObject flowObject, ManagingRowsEnum.ManagingRows rowState)
        {
            Process = process;
            ProcessId = process?.Id;
            RowState = rowState;
            if (flowObject == null)
            {
                return;
            }

            ObjectId = flowObject.ObjectId ?? 0;
            Name = flowObject.ObjectName;
            Schema = flowObject.ObjectSchema;
            DatabaseId = flowObject.DatabaseId;
            ObjectType = SharedObjectTypeEnum.StringToType(flowObject.ObjectType);
            if (!string.IsNullOrEmpty(flowObject.ObjectSubtype))
            {
                ObjectSubtype = SharedObjectSubtypeEnum.StringToType(ObjectType, flowObject.ObjectSubtype);
            }
            ObjectExternalId = flowObject.ObjectExternalId;
            Direction = flowObject.Direction;
            Source = UserTypeEnum.ObjectToType(flowObject.Source ?? flowObject.ObjectSource);
            LineageSource = flowObject.LineageSource ?? process?.LineageSource ?? default;
        }

        /// <summary>
        /// Sets the caption from the name, with the schema before it when ShowSchema is set.
        /// </summary>
        public void SetCaption()
        {
            Caption = ShowSchema && !string.IsNullOrEmpty(Schema) ? $"{Schema}.{Name}" : Name;
        }

        public void UpdateIcon()
        {
            Icon = IconsSupport.GetObjectIcon(ObjectType, ObjectSubtype, Source);
        }
    }
}
