/*
 * Entity placing one TablesRelations row on an Area's diagram as a link. It holds an optional
 * label position, display flags, a style string and audit fields, with navigation properties to
 * the area, module and relation.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ErdLinks
    {
        public int LinkId { get; set; }
        /// <summary>
        /// The attribute lacks the error flag, so any use still compiles with only a warning, and
        /// the Module navigation below is not marked.
        /// </summary>
        [Obsolete("Do not use - replaced by domains and areas")]
        public int? ModuleId { get; set; }
        public int AreaId { get; set; }
        public int RelationId { get; set; }
        public int? LabelPosX { get; set; }
        public int? LabelPosY { get; set; }
        public bool ShowLabel { get; set; }
        public bool Hidden { get; set; }
        public string LinkStyle { get; set; }
        public bool ShowJoinCondition { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// These navigations are virtual, so Entity Framework proxies can override them when
        /// lazy-loading proxies are in use.
        /// </summary>
        public virtual Areas Area { get; set; }
        public virtual Modules Module { get; set; }
        public virtual TablesRelations Relation { get; set; }
    }
}
