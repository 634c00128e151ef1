/*
 * Entity for a relation between two tables. PkTableId and FkTableId, with the PkTable and FkTable
 * navigations, name the two ends, and TablesRelationsColumns holds the column pairs. It extends
 * CustomFieldsData, implements IMetadata and ISourceName, and adds rule, status and sync fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class TablesRelations : CustomFieldsData, IMetadata, ISourceName
    {
        /// <summary>
        /// Both child collections start empty, so diagram links and column pairs can be added to a
        /// new relation directly.
        /// </summary>
        public TablesRelations()
        {
            ErdLinks = new List<ErdLinks>();
            TablesRelationsColumns = new List<TablesRelationsColumns>();
        }

        public int TableRelationId { get; set; }
        public int PkTableId { get; set; }
        public int FkTableId { get; set; }
        public string Source { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string UpdateRule { get; set; }
        public string DeleteRule { get; set; }
        public bool? Disabled { get; set; }
        public string Title { get; set; }
        public int? SourceId { get; set; }
        public string FkType { get; set; }
        public string PkType { get; set; }
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }

        /// <summary>
        /// Both ends reference Tables, so a table can sit at either end. Nothing here stops
        /// PkTableId from equaling FkTableId.
        /// </summary>
        public virtual Tables FkTable { get; set; }
        public virtual Tables PkTable { get; set; }
        public virtual ICollection<ErdLinks> ErdLinks { get; set; }
        public virtual ICollection<TablesRelationsColumns> TablesRelationsColumns { get; set; }
    }
}
