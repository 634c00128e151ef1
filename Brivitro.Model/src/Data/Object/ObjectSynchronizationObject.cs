using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using DataRowInitializable = Brivitro.Model.Data.Interfaces.Initialization.DataRow.IInitializable;
using ReaderInitializable = Brivitro.Model.Data.Interfaces.Initialization.DbDataReader.IInitializable;

namespace Brivitro.Model.Data.Object
{
    /// <summary>
    /// A table, view, procedure or other object read from a source during an import. Import queries
    /// return it with the columns name, schema, type, subtype, database_name, description,
    /// definition, create_date, modify_date, function_type, language, location, external_id and
    /// parent_external_id, followed by the custom field columns.
    /// </summary>
    public class ObjectSynchronizationObject : BaseSynchronizationObject, ReaderInitializable, DataRowInitializable
    {
        /// <summary>
        /// A date the repository can store: dates before 1753-01-01, the earliest a SQL Server
        /// datetime holds, give null.
        /// </summary>
        public static DateTime? CheckMinimumDateTime(DateTime? value)
        {
            return value.HasValue && value.Value < System.Data.SqlTypes.SqlDateTime.MinValue.Value ? null : value;
        }

        public ObjectSynchronizationObject()
        {
        }

        public ObjectSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dbDataReader);
        }

        public ObjectSynchronizationObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dataRow);
        }

        /// <summary>
        /// An object already documented in the repository, read again as if the source had given
        /// it, so an import keeps it.
        /// </summary>
        public ObjectSynchronizationObject(Brivitro.Model.Data.Tables.Tables.TableObject tableObject)
        {
            Name = tableObject.Name;
            Schema = tableObject.Schema;
            Title = tableObject.Title;
            Type = tableObject.ObjectType;
            Subtype = tableObject.Subtype;
            DatabaseName = tableObject.DatabaseName;
            Description = tableObject.Description;
            Definition = tableObject.Definition;
            Language = tableObject.Language;
            Location = tableObject.Location;
            ExternalId = tableObject.ExternalId;
            Initialize();
        }

        public string Name { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Object type code (SharedObjectTypeEnum.TypeToString).
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Subtype code (SharedObjectSubtypeEnum.TypeToString).
        /// </summary>
        public string Subtype { get; set; }
        public string DatabaseName { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string FunctionType { get; set; }
        public string Language { get; set; }
        public string Location { get; set; }
        public string ExternalId { get; set; }
        public string ParentExternalId { get; set; }

        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            record.ReadString(value => Name = value, "name");
            record.ReadString(value => Schema = value, "schema");
            record.ReadString(value => Title = value, "title");
            record.ReadString(value => Type = value, "type");
            record.ReadString(value => Subtype = value, "subtype");
            record.ReadString(value => DatabaseName = value, "database_name");
            record.ReadString(value => Description = value, "description");
            record.ReadString(value => Definition = value, "definition");
            record.ReadDate(value => CreateDate = value, "create_date");
            record.ReadDate(value => ModifyDate = value, "modify_date");
            record.ReadString(value => FunctionType = value, "function_type");
            record.ReadString(value => Language = value, "language");
            record.ReadString(value => Location = value, "location");
            record.ReadString(value => ExternalId = value, "external_id");
            record.ReadString(value => ParentExternalId = value, "parent_external_id");
        }
    }
}
