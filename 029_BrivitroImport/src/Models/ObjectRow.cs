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
    public class ObjectRow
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

        public int? ObjectId { get; set; }

        public int? DatabaseId { get; set; }

        public string DatabaseName { get; set; }

        public bool? MultipleSchemasDatabase { get; set; }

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

        public string Tag { get; set; }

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
        /// The state the import decided for the row, before later steps changed it.
        /// </summary>
        public SynchronizeStateEnum.SynchronizeState StateBeforeSynchronization { get; set; }

        public bool ToSynchronize { get; set; }

        public bool FullImport { get; set; }
    }
}
