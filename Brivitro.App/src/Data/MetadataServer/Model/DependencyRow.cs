using System.Collections.Generic;
using Brivitro.Model.Data.Dependencies;

namespace Brivitro.App.Data.MetadataServer.Model
{
    /// <summary>
    /// One dependency between two objects: the referencing object uses the referenced one. Read
    /// from a source during an import, or from the repository as a node of the uses/used-by tree,
    /// where the destination is the object the node points at.
    /// </summary>
    public class DependencyRow
    {
        /// <summary>
        /// What kind of link a dependency node stands for.
        /// </summary>
        public enum DependencyNodeCommonType
        {
            Dependency,
            Relation
        }

        public DependencyRow()
        {
        }

        /// <summary>
        /// A dependency read from the source during an import.
        /// </summary>
        public DependencyRow(DependencySynchronizationObject synchronizationObject)
        {
            ReferencingServer = synchronizationObject.ReferencingServer;
            ReferencingDatabaseName = synchronizationObject.ReferencingDatabaseName;
            ReferencingSchemaName = synchronizationObject.ReferencingSchemaName;
            ReferencingEntityName = synchronizationObject.ReferencingEntityName;
            ReferencingType = synchronizationObject.ReferencingType;
            ReferencedServer = synchronizationObject.ReferencedServer;
            ReferencedDatabaseName = synchronizationObject.ReferencedDatabaseName;
            ReferencedSchemaName = synchronizationObject.ReferencedSchemaName;
            ReferencedEntityName = synchronizationObject.ReferencedEntityName;
            ReferencedType = synchronizationObject.ReferencedType;
            IsCallerDependent = synchronizationObject.IsCallerDependent;
            IsAmbiguous = synchronizationObject.IsAmbiguous;
            DependencyType = synchronizationObject.DependencyType;

            Name = ReferencedEntityName;
            Type = ReferencedType;
        }

        public string ReferencingServer { get; set; }

        public string ReferencingDatabaseName { get; set; }

        public string ReferencingSchemaName { get; set; }

        public string ReferencingEntityName { get; set; }

        public string ReferencingType { get; set; }

        public string ReferencedServer { get; set; }

        public string ReferencedDatabaseName { get; set; }

        public string ReferencedSchemaName { get; set; }

        public string ReferencedEntityName { get; set; }

        public string ReferencedType { get; set; }

        public string IsCallerDependent { get; set; }

        public string IsAmbiguous { get; set; }

        public string DependencyType { get; set; }

        /// <summary>
        /// Id of the stored dependency; null for one read from a source.
        /// </summary>
        public int? Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public string Schema { get; set; }

        /// <summary>
        /// Object type code (SharedObjectTypeEnum) of the destination object.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The object the node stands for (for a relation, the relation itself, while the
        /// destination is the entity it belongs to).
        /// </summary>
        public int? ObjectId { get; set; }

        public int? DestinationObjectId { get; set; }

        /// <summary>
        /// The documentation the dependency tree is built in; objects without a destination
        /// documentation of their own belong to it.
        /// </summary>
        public DatabaseInfo RowDatabase { get; set; }

        public int? DestinationDatabaseId { get; set; }

        public DependencyNodeCommonType DependencyCommonType { get; set; }

        /// <summary>
        /// Subtype of the object, e.g. TRIGGER.
        /// </summary>
        public string Subtype { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Who made the dependency (UserTypeEnum code); user dependencies may be edited and deleted.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Depth of the node in the uses or used-by tree; the object asked about is level 1.
        /// </summary>
        public int? Level { get; set; }

        /// <summary>
        /// Objects this one uses or is used by, filled by the dependencies repository.
        /// </summary>
        public List<DependencyRow> Children { get; set; } = new List<DependencyRow>();

        /// <summary>
        /// Name shown for the node: schema-qualified name, with the title in brackets when it
        /// has one.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string name = string.IsNullOrEmpty(Schema) ? Name : Schema + "." + Name;
                return string.IsNullOrEmpty(Title) ? name : name + " (" + Title + ")";
            }
        }
    }
}
