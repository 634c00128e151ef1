/*
 * Mutable row model for a change record about a unique constraint on a table. It implements
 * ISCTChange directly and keeps Before values for the name, the primary-key flag and the disabled
 * flag.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class UniqueConstraintsChangesV : ISCTChange
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int UniqueConstraintId { get; set; }
        public int DatabaseId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// PrimaryKey is plain bool while Disabled is bool?, so on the current side only Disabled
        /// can hold no value.
        /// </summary>
        public bool PrimaryKey { get; set; }
        public bool? Disabled { get; set; }
        public string BeforeName { get; set; }
        public bool? BeforePrimaryKey { get; set; }
        public bool? BeforeDisabled { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
    }
}
