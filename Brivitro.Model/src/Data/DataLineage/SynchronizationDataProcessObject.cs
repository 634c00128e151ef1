/*
 * Process record for lineage synchronization, holding the process's own name, description, script
 * and other settings alongside a copy of its parent object's identity (id, name, schema, type,
 * external id and database). The second constructor fills only the name and parent fields from an
 * imported object row. Description, script, language, external id, linked source, order, source
 * and lineage source stay null for the caller to set.
 */
namespace Brivitro.Model.Data.DataLineage
{
    public class SynchronizationDataProcessObject
    {
        public SynchronizationDataProcessObject()
        {
        }

        /// <summary>
        /// A process of the given name ("Default process" when none is given) owned by an imported
        /// object (its parent).
        /// </summary>
        public SynchronizationDataProcessObject(Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow parentObjectRow, string name = "Default process")
        {
            // name defaults to "Default process" only when the argument is omitted; an explicit
            // null is stored as null.
            Name = name;
            ParentId = parentObjectRow.ObjectId;
            ParentName = parentObjectRow.Name;
            ParentSchema = parentObjectRow.Schema;
            ParentObjectType = parentObjectRow.TypeAsString;
            ParentExternalId = parentObjectRow.ExternalId;
            DatabaseId = parentObjectRow.DatabaseId;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string Script { get; set; }
        public string Language { get; set; }
        public string ExternalId { get; set; }
        public int? LinkedSourceId { get; set; }
        public int? ProcessOrder { get; set; }
        public int? ParentId { get; set; }
        public string ParentName { get; set; }
        public string ParentSchema { get; set; }
        public string ParentObjectType { get; set; }
        public string ParentExternalId { get; set; }
        public int? DatabaseId { get; set; }
        public string Source { get; set; }
        public Brivitro.Shared.Enums.LineageSourceEnum.LineageSource? LineageSource { get; set; }
    }
}
