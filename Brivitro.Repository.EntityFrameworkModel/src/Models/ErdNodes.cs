/*
 * Entity placing one Tables row on an Area's diagram as a node, with optional position, size and
 * color, audit fields, and a collection of ErdNodesColumns. The constructor starts that collection
 * as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ErdNodes
    {
        public ErdNodes()
        {
            // Starting with an empty list lets callers add columns to a new node without checking
            // for null.
            ErdNodesColumns = new List<ErdNodesColumns>();
        }

        public int NodeId { get; set; }
        /// <summary>
        /// This is obsolete without the error flag, so uses compile with a warning; the Module
        /// navigation below is not marked.
        /// </summary>
        [Obsolete("Do not use - replaced by domains and areas")]
        public int? ModuleId { get; set; }
        public int AreaId { get; set; }
        public int TableId { get; set; }
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        public string Color { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Areas Area { get; set; }
        public virtual Modules Module { get; set; }
        public virtual Tables Table { get; set; }
        public virtual ICollection<ErdNodesColumns> ErdNodesColumns { get; set; }
    }
}
