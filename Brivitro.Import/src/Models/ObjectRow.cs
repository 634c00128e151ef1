using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Shared.Enums;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Brivitro.Import.Models
{
    /// <summary>
    /// One object of a source (table, view, procedure, report ...) as the import sees it: what was
    /// read from the source, how it stands against the repository (SynchronizeState) and whether it
    /// is synchronized in this run (ToSynchronize).
    /// </summary>
    public class ObjectRow : Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow
    {
        public ObjectRow()
        {
        }

        /// <summary>
        /// A row for an object read from the source. The type and subtype codes are parsed, and
        /// the custom field values read with the object are kept when a custom fields support is
        /// given.
        /// </summary>
        public ObjectRow(ObjectSynchronizationObject dataReader, int? databaseId, bool? multipleSchemasDatabase,
            SharedDatabaseTypeEnum.DatabaseType? databaseType, BaseCustomFieldsSupport customFieldsSupport = null)
        {
            DatabaseId = databaseId;
            MultipleSchemasDatabase = multipleSchemasDatabase;
            DatabaseType = databaseType;

            Name = dataReader.Name;
            Schema = dataReader.Schema;
            Title = dataReader.Title;
            Type = SharedObjectTypeEnum.StringToType(dataReader.Type);
            Subtype = SharedObjectSubtypeEnum.StringToType(Type, dataReader.Subtype);
            DatabaseName = dataReader.DatabaseName;
            Description = dataReader.Description;
            Definition = dataReader.Definition;
            DbmsCreationDate = dataReader.CreateDate;
            DbmsLastModificationDate = dataReader.ModifyDate;
            Language = dataReader.Language;
            Location = dataReader.Location;
            ExternalId = dataReader.ExternalId;
            ParentObjectExternalId = dataReader.ParentExternalId;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(dataReader);
            }
        }

        /// <summary>
        /// A row for an object read from the repository database (a table, view, function ...);
        /// its custom field values are kept when a custom fields support is given.
        /// </summary>
        public ObjectRow(Brivitro.Model.Data.Common.Interfaces.IExtendedBaseDataObjectWithCustomFields dataObject, BaseCustomFieldsSupport customFieldsSupport = null,
            bool? multipleSchemasDatabase = null, bool toSynchronize = false)
        {
            ObjectId = dataObject.Id;
            DatabaseId = dataObject.DatabaseId;
            MultipleSchemasDatabase = multipleSchemasDatabase;
            ToSynchronize = toSynchronize;
            Name = dataObject.Name;
            Schema = dataObject.Schema;
            Title = dataObject.Title;
            Type = SharedObjectTypeEnum.StringToType(dataObject.ObjectType);
            Description = dataObject.Description;
            Definition = dataObject.Definition;
            ExternalId = dataObject.ExternalId;
            DbmsCreationDate = dataObject.DbmsCreationDate;
            DbmsLastModificationDate = dataObject.DbmsLastModificationDate;

            if (customFieldsSupport != null && dataObject is Brivitro.Model.Data.Common.Interfaces.ICustomFieldsDataAccess withCustomFields)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(withCustomFields);
            }
        }

        /// <summary>
        /// A row for an object stored in the repository.
        /// </summary>
        public ObjectRow(BaseDatabaseObject databaseObject)
        {
            ObjectId = databaseObject.Id;
            DatabaseId = databaseObject.DatabaseId;
            Name = databaseObject.Name;
            Schema = databaseObject.Schema;
            Title = databaseObject.Title;
            ExternalId = databaseObject.ExternalId;
            Description = databaseObject.Description;
            Definition = databaseObject.Definition;
            Type = SharedObjectTypeEnum.StringToType(databaseObject.ObjectType);
            DbmsCreationDate = databaseObject.DbmsCreationDate;
            DbmsLastModificationDate = databaseObject.DbmsLastModificationDate;
        }

        /// <summary>
        /// Repository id of the object; 0 until the object is stored.
        /// </summary>
        public int ObjectId { get; set; }

        int? Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.ObjectId => ObjectId;

        public int? DatabaseId { get; set; }

        public string DatabaseName { get; set; }

        public bool? MultipleSchemasDatabase { get; set; }

        /// <summary>
        /// Set when the object belongs to another documentation than the one being exported (a
        /// module can hold objects of several documentations).
        /// </summary>
        public bool? IsFromAnotherDatabase { get; set; }

        /// <summary>
        /// Set on every object of an exported module that holds objects of several documentations.
        /// </summary>
        public bool IsInMultipleDatabaseModule { get; set; }

        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }

        public string Name { get; set; }

        public string Schema { get; set; }

        public string Title { get; set; }

        public SharedObjectTypeEnum.ObjectType? Type { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; set; }

        public SharedObjectTypeEnum.ObjectType? ObjectTypeValue => Type;

        public string TypeAsString => SharedObjectTypeEnum.TypeToString(Type);

        public string SubtypeAsString => SharedObjectSubtypeEnum.TypeToString(Type, Subtype);

        public string Description { get; set; }

        /// <summary>
        /// The description as plain text, for searching.
        /// </summary>
        public string DescriptionSearch { get; set; }

        public string Definition { get; set; }

        /// <summary>
        /// Checksum of the definition as read from the source (SHA-256, hexadecimal); null when
        /// there is no definition.
        /// </summary>
        public string DefinitionChecksum => string.IsNullOrEmpty(Definition)
            ? null
            : Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Definition)));

        /// <summary>
        /// Checksum stored in the repository by the previous import.
        /// </summary>
        public string OldDefinitionChecksum { get; set; }

        public string DefinitionParserVersion { get; set; }

        public string DefinitionParserSqlDialect { get; set; }

        public bool WasDefinitionParserVersionChanged { get; set; }

        public bool WasDefinitionParserSqlDialectChanged { get; set; }

        public string Language { get; set; }

        public string Location { get; set; }

        public string ExternalId { get; set; }

        public string Url { get; set; }

        public string EmbedUrl { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// For a job, the database its step runs in, when the source tells it.
        /// </summary>
        public string JobStepDatabase { get; set; }

        public DateTime? DbmsCreationDate { get; set; }

        public DateTime? DbmsLastModificationDate { get; set; }

        public int? LinkedSourceId { get; set; }

        public SharedObjectTypeEnum.ObjectType? ParentObjectType { get; set; }

        public string ParentObjectTypeAsString => SharedObjectTypeEnum.TypeToString(ParentObjectType);

        public string ParentObjectName { get; set; }

        public string ParentObjectSchema { get; set; }

        public string ParentObjectExternalId { get; set; }

        public CustomFieldContainer CustomFields { get; set; }

        public SynchronizeStateEnum.SynchronizeState SynchronizeState { get; set; }

        /// <summary>
        /// True until the object has been synchronized in this import.
        /// </summary>
        public bool IsNotSynchronized => SynchronizeState != SynchronizeStateEnum.SynchronizeState.Synchronized;

        /// <summary>
        /// The state the import decided for the row, before later steps changed it.
        /// </summary>
        public SynchronizeStateEnum.SynchronizeState StateBeforeSynchronization { get; set; }

        public bool ToSynchronize { get; set; }

        public bool FullImport { get; set; }

        /// <summary>
        /// Who made the object (e.g. a user added it by hand); null when not known.
        /// </summary>
        public UserTypeEnum.UserType? Source { get; set; }

        /// <summary>
        /// Title of the documentation the object belongs to, when it is known.
        /// </summary>
        public string DocumentationTitle { get; set; }

        /// <summary>
        /// The name with its schema, e.g. "dbo.Customers".
        /// </summary>
        public string ObjectName => string.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;

        /// <summary>
        /// The name with schema and type, e.g. "dbo.Customers (TABLE)", for logs and messages.
        /// </summary>
        public string NameWithType => $"{ObjectName} ({TypeAsString})";

        /// <summary>
        /// The title when there is one, else the name with schema.
        /// </summary>
        public string DisplayName => string.IsNullOrEmpty(Title) ? ObjectName : Title;

        /// <summary>
        /// The type, or UnresolvedEntity when the type is not known.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeValueOrUnresolved => Type ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity;
    }
}
