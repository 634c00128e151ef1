using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// An object of a documentation (table, procedure, report, term ...) as the navigation holds it.
    /// </summary>
    public class ObjectForMenuObject : Progress.NavigationObjectWithProgress, IInitializable, IBaseMenuObject, IReloadableObject, IIndexedDictionaryObject, IMenuObject
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }

        public int Id { get; set; }
        public string ObjectType { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string DescriptionPlain { get; set; }
        public string BaseName { get; set; }
        public string Subtype { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string ExternalId { get; set; }
        public int? WorkflowStatusId { get; set; }
        public DateTime? SynchronizationDate { get; set; }
        public DateTime? DbmsLastModificationDate { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseClass { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseDBMSVersion { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }

        /// <summary>
        /// The kind read from ObjectType; the enum's default when ObjectType names no known kind.
        /// </summary>
        public virtual SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType).GetValueOrDefault();

        /// <summary>
        /// The name with its schema in front when it has one, e.g. "dbo.Customers".
        /// </summary>
        public virtual string DisplayName => string.IsNullOrEmpty(Schema) ? Name : $"{Schema}.{Name}";
        public string ParentName => DatabaseTitle;

        /// <summary>
        /// The subtype read from Subtype for the object's kind.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype SubtypeEnum => SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, Subtype);

        /// <summary>
        /// The key objects are ordered by in a folder of the navigation: the shown name.
        /// </summary>
        public virtual string SortValue => DisplayName;

        /// <summary>
        /// The navigation data of the object, inside its documentation.
        /// </summary>
        public OtherObjects.NodeData GetNodeData()
        {
            return new OtherObjects.NodeData(Id, ObjectTypeEnum, null, null, null, null, DatabaseId,
                SharedObjectTypeEnum.ObjectType.Database, SharedDatabaseClassEnum.StringToType(DatabaseClass, true), null, DatabaseType);
        }

        public bool MatchesSearch(string searchString)
        {
            return !string.IsNullOrWhiteSpace(searchString)
                && DisplayName?.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public virtual void Reload(IBaseMenuObject reloadedObject)
        {
            if (reloadedObject is not ObjectForMenuObject other)
            {
                return;
            }

            Id = other.Id;
            ObjectType = other.ObjectType;
            Schema = other.Schema;
            Name = other.Name;
            Title = other.Title;
            DescriptionPlain = other.DescriptionPlain;
            BaseName = other.BaseName;
            Subtype = other.Subtype;
            Source = other.Source;
            Status = other.Status;
            ExternalId = other.ExternalId;
            WorkflowStatusId = other.WorkflowStatusId;
            SynchronizationDate = other.SynchronizationDate;
            DbmsLastModificationDate = other.DbmsLastModificationDate;
            DatabaseId = other.DatabaseId;
            DatabaseTitle = other.DatabaseTitle;
            DatabaseClass = other.DatabaseClass;
            DatabaseType = other.DatabaseType;
            DatabaseDBMSVersion = other.DatabaseDBMSVersion;
            DatabaseMultipleSchemas = other.DatabaseMultipleSchemas;
            DatabaseShowSchema = other.DatabaseShowSchema;
            DatabaseShowSchemaOverride = other.DatabaseShowSchemaOverride;
        }
    }
}
