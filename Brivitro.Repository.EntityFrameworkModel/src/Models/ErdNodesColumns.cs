/*
 * Entity linking one ErdNodes node to one Columns row within an Area, with navigation properties
 * to the area, column, module and node.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ErdNodesColumns
    {
        public int NodeColumnId { get; set; }
        /// <summary>
        /// This is obsolete only by warning, and the Module navigation below is not marked
        /// obsolete.
        /// </summary>
        [Obsolete("Do not use - replaced by domains and areas")]
        public int? ModuleId { get; set; }
        public int AreaId { get; set; }
        public int NodeId { get; set; }
        public int ColumnId { get; set; }
        public int? SourceId { get; set; }

        public virtual Areas Area { get; set; }
        public virtual Columns Column { get; set; }
        public virtual Modules Module { get; set; }
        public virtual ErdNodes Node { get; set; }
    }
}
