using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.SchemaImportsAndChanges
{
    public class SchemaImportsAndChangesObject : IInitializable
    {
        /// <summary>
        /// Id of the change row in the table RowType names.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Which kind of change row this is: TABLE, COLUMN, RELATION, RELATION_COLUMN,
        /// UNIQUE_CONSTRAINT, UNIQUE_CONSTRAINT_COLUMN, TRIGGER, PROCEDURE, PARAMETER, REPORT or
        /// SCHEMA_UPDATE (the import itself).
        /// </summary>
        public string RowType { get; set; }
        public int UpdateId { get; set; }
        public DateTime? ImportDate { get; set; }
        public string RepositoryLogin { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public int? ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectTitle { get; set; }
        /// <summary>
        /// Name of the changed element (column, key, trigger, parameter); empty for the object itself.
        /// </summary>
        public string ElementName { get; set; }
        /// <summary>
        /// ADDED, UPDATED or DELETED.
        /// </summary>
        public string Operation { get; set; }
        public string Attribute { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public string Description { get; set; }
        public string DescriptionBy { get; set; }
        public DateTime? DescriptionDate { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
