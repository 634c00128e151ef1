/*
 * Entity for a free-text note on an Area's diagram, with optional position, size, color, text and
 * text position, audit fields, and navigations to the area and module.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ErdPostIts
    {
        public int PostItId { get; set; }
        [Obsolete("Do not use - replaced by domains and areas")]
        public int? ModuleId { get; set; }
        public int AreaId { get; set; }
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        /// <summary>
        /// PosZ appears only on notes; ErdNodes has just PosX and PosY, and ErdLinks has just label
        /// coordinates.
        /// </summary>
        public int? PosZ { get; set; }
        public string Color { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string Text { get; set; }
        public string TextPosition { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Areas Area { get; set; }
        public virtual Modules Module { get; set; }
    }
}
