/*
 * One column pair within a table relation. ColumnFkId and ColumnPkId point to the foreign-key and
 * primary-key columns, TableRelationId points to the owning relation, and OrdinalPosition orders
 * the pairs within a multi-column key.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesRelationsColumns : IMetadata
    {
        public TablesRelationsColumns()
        {
        }

        public int TableRelationColumnId { get; set; }
        public int TableRelationId { get; set; }
        public int ColumnFkId { get; set; }
        public int ColumnPkId { get; set; }
        public int OrdinalPosition { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        /// <summary>
        /// TempSyncStatus and UpdateId have the same names and types as the matching fields on
        /// TablesRelations.
        /// </summary>
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }

        public virtual Columns ColumnFk { get; set; }
        public virtual Columns ColumnPk { get; set; }
        public virtual TablesRelations TableRelation { get; set; }
    }
}
