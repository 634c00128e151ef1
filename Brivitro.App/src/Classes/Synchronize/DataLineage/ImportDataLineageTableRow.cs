/*
 * Maps one data-lineage row from a database reader into a source endpoint, a target endpoint and a
 * processor, plus the transformation and script-position details of the link between them. Source
 * and target share the object fields of the base row and add a column, while the processor adds
 * process metadata. Initialize reads every column by a fixed name in one pass, then hands the
 * reader to the custom-fields base class. The reader constructor sets the custom-field selection
 * first and only then calls Initialize.
 */
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize.DataLineage
{
    /// <summary>
    /// Source or target endpoint: the shared object fields plus the column pair that Initialize
    /// reads from the matching source_ or target_ columns.
    /// </summary>
    public class ImportDataLineageTableObjectRow : ImportDataLineageTableBaseRow
    {
        public string ColumnName { get; set; }
        public string ColumnExternalId { get; set; }
    }
    /// <summary>
    /// Fields shared by source, target and processor; Initialize fills ProcessName only for the
    /// processor, so it stays null on Source and Target.
    /// </summary>
    public class ImportDataLineageTableBaseRow
    {
        public string DatabaseName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Recomputed from the ObjectType string on every read and never cached, so changing
        /// ObjectType changes this value too.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeValue => SharedObjectTypeEnum.StringToType(ObjectType);
        public string ProcessName { get; set; }
    }
    /// <summary>
    /// Processor of a lineage link, extended with the values read from the processes_ columns and
    /// from process_order.
    /// </summary>
    public class ImportDataLineageProcessorRow : ImportDataLineageTableBaseRow
    {
        public string ProcessesProcessorDatabaseName { get; set; }
        public string ProcessesDescription { get; set; }
        public string ProcessesLanguage { get; set; }
        public string ProcessesScript { get; set; }
        public int? ProcessesLinkedSourceId { get; set; }
        public bool BlockEdit { get; set; }
        public int? ProcessOrder { get; set; }
    }
    /// <summary>
    /// One lineage link as read from the reader; custom-field data comes from CustomFieldsData.
    /// </summary>
    public class ImportDataLineageTableRow : CustomFieldsData, IInitializable
    {
        public ImportDataLineageTableObjectRow Source { get; set; }
        public ImportDataLineageTableObjectRow Target { get; set; }
        public ImportDataLineageProcessorRow Processor { get; set; }
        public string Script { get; set; }
        public string Transformation { get; private set; }
        /// <summary>
        /// Positions are nullable ints, so a link without a known place in the script can keep them
        /// null.
        /// </summary>
        public int? LineFrom { get; private set; }
        public int? LineTo { get; private set; }
        public int? CharFrom { get; private set; }
        public int? CharTo { get; private set; }
        public int? IndexFrom { get; private set; }
        public int? IndexTo { get; private set; }
        public bool? IsDirect { get; private set; }
        public bool BlockEdit { get; private set; }
        public string Description { get; private set; }


        /// <summary>
        /// Source, Target and Processor stay null until Initialize is called.
        /// </summary>
        public ImportDataLineageTableRow() : base() { }

        public ImportDataLineageTableRow(DbDataReader data, BaseCustomFieldsSupport customFieldsSupport)
        {
            // Without a support object the custom-field selection keeps its current value, and
            // Initialize still runs.
            if (customFieldsSupport != null)
            {
                // Assigned before Initialize so it is already in place when Initialize reaches
                // base.Initialize at its end.
                this.ObjectsToLoadCustomFields = customFieldsSupport.GetCustomFieldSynchronizationData(true);
            }
            Initialize(data);
        }

        /// <summary>
        /// Creates new Source, Target and Processor objects on each call, so calling it again
        /// replaces them rather than updating them.
        /// </summary>
        public override void Initialize(DbDataReader dbDataReader)
        {
            // Only the schema is coalesced: a null schema becomes an empty string, while a null
            // object name or type is stored as null.
            Source = new ImportDataLineageTableObjectRow()
            {
                DatabaseName = dbDataReader.Field<string>("source_database_name"),
                ObjectSchema = dbDataReader.Field<string>("source_object_schema") ?? string.Empty,
                ObjectName = dbDataReader.Field<string>("source_object_name"),
                ObjectExternalId = dbDataReader.Field<string>("source_object_external_id"),
                ObjectType = dbDataReader.Field<string>("source_object_type"),
                ColumnName = dbDataReader.Field<string>("source_column_name"),
                ColumnExternalId = dbDataReader.Field<string>("source_column_external_id")
            };
            Target = new ImportDataLineageTableObjectRow()
            {
                DatabaseName = dbDataReader.Field<string>("target_database_name"),
                ObjectSchema = dbDataReader.Field<string>("target_object_schema") ?? string.Empty,
                ObjectName = dbDataReader.Field<string>("target_object_name"),
                ObjectExternalId = dbDataReader.Field<string>("target_object_external_id"),
                ObjectType = dbDataReader.Field<string>("target_object_type"),
                ColumnName = dbDataReader.Field<string>("target_column_name"),
                ColumnExternalId = dbDataReader.Field<string>("target_column_external_id")
            };

            // Unlike Source and Target, the processor also fills ProcessName and the processes_
            // fields, with the same empty-string fallback for its schema.
            Processor = new ImportDataLineageProcessorRow()
            {
                DatabaseName = dbDataReader.Field<string>("processor_database_name"),
                ObjectSchema = dbDataReader.Field<string>("processor_object_schema") ?? string.Empty,
                ObjectName = dbDataReader.Field<string>("processor_object_name"),
                ObjectExternalId = dbDataReader.Field<string>("processor_object_external_id"),
                ObjectType = dbDataReader.Field<string>("processor_object_type"),
                ProcessName = dbDataReader.Field<string>("processor_process_name"),
                ProcessesProcessorDatabaseName = dbDataReader.Field<string>("processes_processor_database_name"),
                ProcessesDescription = dbDataReader.Field<string>("processes_description"),
                ProcessesLanguage = dbDataReader.Field<string>("processes_language"),
                ProcessesScript = dbDataReader.Field<string>("processes_script"),
                ProcessesLinkedSourceId = dbDataReader.Field<int?>("processes_linked_source_id"),
                ProcessOrder = dbDataReader.Field<int?>("process_order")
            };

            Script = dbDataReader.Field<string>("script");

            // These columns carry no prefix because they describe the link itself, not either
            // endpoint.
            Transformation = dbDataReader.Field<string>("transformation");
            LineFrom = dbDataReader.Field<int?>("line_from");
            LineTo = dbDataReader.Field<int?>("line_to");
            CharFrom = dbDataReader.Field<int?>("char_from");
            CharTo = dbDataReader.Field<int?>("char_to");
            IndexFrom = dbDataReader.Field<int?>("index_from");
            IndexTo = dbDataReader.Field<int?>("index_to");
            // Nullable, so directness can stay unset instead of falling back to false.
            IsDirect = dbDataReader.Field<bool?>("is_direct");
            Description = dbDataReader.Field<string>("description");

            // Runs last, after every field of this row has been set.
            base.Initialize(dbDataReader);
        }
    }
}
