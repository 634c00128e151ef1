/*
 * Entity for a unique constraint on a table. PrimaryKey sets it apart, its member columns are held
 * in UniqueConstraintsColumns, and it inherits custom-field data from the base class.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UniqueConstraints: CustomFieldsData, IMetadata, IBaseDescription, ISourceName
    {
        /// <summary>
        /// The constructor starts the column collection empty, so columns can be added to a new
        /// constraint without a null check. A collection assigned or loaded later replaces it.
        /// </summary>
        public UniqueConstraints()
        {
            UniqueConstraintsColumns = new List<UniqueConstraintsColumns>();
        }

        public int UniqueConstraintId { get; set; }
        public int TableId { get; set; }
        public string Source { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool PrimaryKey { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Unlike the non-null flags on Triggers, Disabled is nullable here, so a constraint can
        /// have no disabled state recorded.
        /// </summary>
        public bool? Disabled { get; set; }
        public int? SourceId { get; set; }
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }

        public virtual Tables Table { get; set; }
        public virtual ICollection<UniqueConstraintsColumns> UniqueConstraintsColumns { get; set; }
    }
}
