/*
 * Applies one DqRuleDefinitions rule to a table in a database, and optionally to one of its
 * columns. It carries its own severity, parameters, filter and failed-row settings. Each run is a
 * DqRuleRuns record and each failing row a DqFailedRows record, both collected here and started
 * empty in the constructor.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DqRuleInstances : CustomFieldsData, IMetadata
    {
        public DqRuleInstances()
        {
            DqFailedRows = new List<DqFailedRows>();
            DqRuleRuns = new List<DqRuleRuns>();
        }

        public int RuleInstanceId { get; set; }
        public int RuleId { get; set; }
        /// <summary>
        /// ColumnId is nullable while TableId is not, so an instance need not name a column.
        /// </summary>
        public int? ColumnId { get; set; }
        public int TableId { get; set; }
        public int DatabaseId { get; set; }
        /// <summary>
        /// Enabled is nullable, so callers must decide how to treat an unset value.
        /// </summary>
        public bool? Enabled { get; set; }
        public int Severity { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public bool SaveFailedRows { get; set; }
        public bool NullIsError { get; set; }
        /// <summary>
        /// This is nullable, so no limit need be stored, and it is kept apart from the
        /// SaveFailedRows flag.
        /// </summary>
        public int? FailedRowsLimit { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string Description { get; set; }
        public string FailedRowsColumnsId { get; set; }
        public string FailedRowsColumnsAdditional { get; set; }
        public string FailedRowsColumnsSorting { get; set; }
        public string Parameters { get; set; }
        public string FilterSql { get; set; }

        public virtual Columns Column { get; set; }
        public virtual Databases Database { get; set; }
        public virtual DqRuleDefinitions Rule { get; set; }
        public virtual Tables Table { get; set; }
        public virtual ICollection<DqFailedRows> DqFailedRows { get; set; }
        public virtual ICollection<DqRuleRuns> DqRuleRuns { get; set; }
    }
}
