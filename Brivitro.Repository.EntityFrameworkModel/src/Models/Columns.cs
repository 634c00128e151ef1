/*
 * Entity for one column in the repository, holding its definition, documentation and AI
 * description text, its latest profiling statistics, and links to a table, a report, a lookup and
 * a parent column. The constructor fills most navigation collections with empty lists, so related
 * rows can be added to a new instance at once. Each virtual reference or collection pairs with a
 * foreign key here or on the other entity. The profiling block repeats field for field the
 * statistics that ColumnsProfilingHistory keeps for each run.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Columns : CustomFieldsData, IMetadataWithSource, IMetadata, ISource, ITitle, IBaseDescription, ISourceName, IName, IBaseAiProperties
    {
        /// <summary>
        /// Starts twelve navigation collections as empty lists, so Add works on a newly created
        /// column; SuggestionsDqColumnRules, ColumnProfile and DqRuleInstances are not set here, so
        /// on such an instance they are null until assigned or loaded.
        /// </summary>
        public Columns()
        {
            ColumnValues = new List<ColumnValues>();
            ColumnsProfilingHistory = new List<ColumnsProfilingHistory>();
            ErdNodesColumns = new List<ErdNodesColumns>();
            InverseParent = new List<Columns>();
            LookupsValuesCount = new List<LookupsValuesCount>();
            SuggestionsGlossaryTermsDetails = new List<SuggestionsGlossaryTermsDetails>();
            SuggestionsLookupsDetails = new List<SuggestionsLookupsDetails>();
            SuggestionsLookupsColumnLinks = new List<SuggestionsLookupsColumnLinks>();
            SuggestionsLookupsColumnLinksDetails = new List<SuggestionsLookupsColumnLinksDetails>();
            TablesRelationsColumnsColumnFk = new List<TablesRelationsColumns>();
            TablesRelationsColumnsColumnPk = new List<TablesRelationsColumns>();
            UniqueConstraintsColumns = new List<UniqueConstraintsColumns>();
        }

        public int ColumnId { get; set; }
        /// <summary>
        /// TableId and ReportId are both nullable, so a column row can point to a table, a report,
        /// or neither; the Table and Report navigations are null when their id is null.
        /// </summary>
        public int? TableId { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        public DateTime? DescriptionAiCreationDate { get; set; }
        public string DescriptionSource { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string PrimaryKey { get; set; }
        /// <summary>
        /// A bool? here, while ColumnsChanges.Nullable is a plain bool, so copying this value into
        /// a change row needs a choice for null.
        /// </summary>
        public bool? Nullable { get; set; }
        public string DefaultDef { get; set; }
        public string IdentityDef { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public int? SourceId { get; set; }
        public string Source { get; set; }
        public int Sort { get; set; }
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }
        /// <summary>
        /// ParentId, Parent and InverseParent form a self-reference on Columns: Parent is the
        /// column this one points to, and InverseParent holds the columns that point at this one.
        /// Level is a plain int, 0 unless set.
        /// </summary>
        public int? ParentId { get; set; }
        public string Path { get; set; }
        public int Level { get; set; }
        public string ItemType { get; set; }
        [Obsolete]
        public int CommentsCount { get; set; }
        [Obsolete]
        public decimal Rating { get; set; }
        [Obsolete]
        public int RatingCount { get; set; }
        /// <summary>
        /// Deprecated. Use SuggestionsWarnings, SuggestionsWarningsDetails instead.
        /// </summary>
        [Obsolete]
        public int OpenWarningsCount { get; set; }
        [Obsolete]
        public int WarningsCount { get; set; }
        /// <summary>
        /// Deprecated. Use SuggestionsTodos, SuggestionsTodosDetails instead.
        /// </summary>
        [Obsolete]
        public int OpenTodosCount { get; set; }
        [Obsolete]
        public int TodosCount { get; set; }
        /// <summary>
        /// Start of the profiling block that runs through ValuesProfiledWithQueryFilter;
        /// ProfilingDate is nullable here but required in ColumnsProfilingHistory, so copying the
        /// latest results into a history row needs a date.
        /// </summary>
        public DateTime? ProfilingDate { get; set; }
        public string ProfilingDataType { get; set; }
        public long? RowCount { get; set; }
        public long? ValuesNullRowCount { get; set; }
        public long? ValuesEmptyRowCount { get; set; }
        public long? ValuesDistinctRowCount { get; set; }
        public long? ValuesNondistinctRowCount { get; set; }
        public long? ValuesDefaultRowCount { get; set; }
        public long? ValuesUniqueValues { get; set; }
        /// <summary>
        /// Minimum and maximum are kept in three typed forms: double here, string in ValueMinString
        /// and ValueMaxString, and DateTime in ValueMinDate and ValueMaxDate. All are nullable, so
        /// a reader checks for null before using any of them.
        /// </summary>
        public double? ValueMin { get; set; }
        public double? ValueMax { get; set; }
        public double? ValueAvg { get; set; }
        public double? ValueStddev { get; set; }
        public double? ValueVar { get; set; }
        public string ValueMinString { get; set; }
        public string ValueMaxString { get; set; }
        public DateTime? ValueMinDate { get; set; }
        public DateTime? ValueMaxDate { get; set; }
        public long? StringLengthMin { get; set; }
        public long? StringLengthMax { get; set; }
        public double? StringLengthAvg { get; set; }
        public double? StringLengthStddev { get; set; }
        public double? StringLengthVar { get; set; }
        public string ValuesListMode { get; set; }
        public long? ValuesListRowsCount { get; set; }
        /// <summary>
        /// Plain bools, false unless set, unlike the nullable statistics around them.
        /// </summary>
        public bool DistributionProfiledWithQueryFilter { get; set; }
        public bool ValuesProfiledWithQueryFilter { get; set; }
        public bool RefreshAtImport { get; set; }
        /// <summary>
        /// LookupId is nullable; Lookup is null when it is, and LastLookupSynchronizationDate is
        /// kept apart from the profiling dates.
        /// </summary>
        public int? LookupId { get; set; }
        public DateTime? LastLookupSynchronizationDate { get; set; }
        public int? ReportId { get; set; }
        /// <summary>
        /// Text identifiers kept beside the integer keys; nothing in this class ties
        /// ParentExternalId to ParentId, so the code that writes them must keep the two in step.
        /// </summary>
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }

        public virtual Lookups Lookup { get; set; }
        public virtual Columns Parent { get; set; }
        public virtual Tables Table { get; set; }
        public virtual Reports Report { get; set; }
        public virtual ICollection<SuggestionsDqColumnRules> SuggestionsDqColumnRules { get; set; }
        /// <summary>
        /// These two collections start empty through property initializers, not in the constructor,
        /// with the same effect on a new instance.
        /// </summary>
        public virtual ICollection<SuggestionsPrimaryKeys> SuggestionsPrimaryKeys { get; set; } = new List<SuggestionsPrimaryKeys>();
        public virtual ICollection<SuggestionsPrimaryKeysDetails> SuggestionsPrimaryKeysDetails { get; set; } = new List<SuggestionsPrimaryKeysDetails>();
        public virtual ICollection<ColumnProfile> ColumnProfile { get; set; }
        public virtual ICollection<ColumnValues> ColumnValues { get; set; }
        public virtual ICollection<DqRuleInstances> DqRuleInstances { get; set; }
        public virtual ICollection<ErdNodesColumns> ErdNodesColumns { get; set; }
        public virtual ICollection<Columns> InverseParent { get; set; }
        public virtual ICollection<SuggestionsGlossaryTermsDetails> SuggestionsGlossaryTermsDetails { get; set; }
        public virtual ICollection<SuggestionsLookupsDetails> SuggestionsLookupsDetails { get; set; }
        public virtual ICollection<SuggestionsLookupsColumnLinks> SuggestionsLookupsColumnLinks { get; set; }
        public virtual ICollection<SuggestionsLookupsColumnLinksDetails> SuggestionsLookupsColumnLinksDetails { get; set; }
        /// <summary>
        /// Two collections of the same type, so each must map to its own foreign key on
        /// TablesRelationsColumns, one for the foreign-key side and one for the primary-key side.
        /// </summary>
        public virtual ICollection<TablesRelationsColumns> TablesRelationsColumnsColumnFk { get; set; }
        public virtual ICollection<TablesRelationsColumns> TablesRelationsColumnsColumnPk { get; set; }
        public virtual ICollection<UniqueConstraintsColumns> UniqueConstraintsColumns { get; set; }
        public virtual ICollection<LookupsValuesCount> LookupsValuesCount { get; set; }
        public virtual ICollection<ColumnsProfilingHistory> ColumnsProfilingHistory { get; set; }
    }
}
