/*
 * Entity for a database table. Each instance holds the table's location and link fields,
 * definition-parser details, row-count and usage statistics, and navigation collections to its
 * columns, relations, triggers, unique constraints, diagram nodes, module links and per-source
 * statistics rows. It derives from BaseDatabaseObject and implements IScript. Its Id override
 * forwards to TableId, so code that works through the base type reads and writes the same key.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Tables : BaseDatabaseObject, IScript
    {
        /// <summary>
        /// Every navigation collection except DqRuleInstances starts as an empty list, so children
        /// can be added to a new instance without a null check. DqRuleInstances stays null until it
        /// is assigned.
        /// </summary>
        public Tables()
        {
            Columns = new List<Columns>();
            ErdNodes = new List<ErdNodes>();
            TablesModules = new List<TablesModules>();
            TablesRelationsFkTable = new List<TablesRelations>();
            TablesRelationsPkTable = new List<TablesRelations>();
            Triggers = new List<Triggers>();
            UniqueConstraints = new List<UniqueConstraints>();
            TablesStats = new List<TablesStats>();
        }

        /// <summary>
        /// NotMapped keeps Id out of the mapping, so only TableId is persisted. For example,
        /// setting Id = 5 sets TableId to 5, and reading Id then returns 5.
        /// </summary>
        [NotMapped]
        public override int Id
        {
            get => TableId;
            set => TableId = value;
        }
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        public DateTime? DescriptionAiCreationDate { get; set; }

        public int TableId { get; set; }
        public string Location { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public string Language { get; set; }
        public string DefinitionChecksum { get; set; }
        public string DefinitionParserVersion { get; set; }
        public string DefinitionParserSqlDialect { get; set; }
        /// <summary>
        /// The same kind of statistics also appears per source in the TablesStats collection, whose
        /// rows carry fields with matching names.
        /// </summary>
        public string StatsSource { get; set; }
        public long? StatsRowCount { get; set; }
        public long? StatsRowCountFiltered { get; set; }
        public DateTime? StatsDatetime { get; set; }
        public DateTime? LastQueryDatetime { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public DateTime? LastLoadTime { get; set; }
        public int? LinkedSourceId { get; set; }
        public virtual LinkedSources LinkedSource { get; set; }
        public string StatsWhereFilter { get; set; }
        public virtual ICollection<TablesStats> TablesStats { get; set; }
        public virtual ICollection<Columns> Columns { get; set; }
        public virtual ICollection<DqRuleInstances> DqRuleInstances { get; set; }
        public virtual ICollection<ErdNodes> ErdNodes { get; set; }
        public virtual ICollection<TablesModules> TablesModules { get; set; }
        public virtual ICollection<TablesRelations> TablesRelationsFkTable { get; set; }
        public virtual ICollection<TablesRelations> TablesRelationsPkTable { get; set; }
        public virtual ICollection<Triggers> Triggers { get; set; }
        public virtual ICollection<UniqueConstraints> UniqueConstraints { get; set; }
    }
}
