using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// Builds node data for objects that are not taken from a tree node.
    /// </summary>
    public class NodeDataFactory
    {
        /// <summary>
        /// A documentation (database, glossary ...); its database type goes to CustomInfo for the image.
        /// </summary>
        public NodeData GetDocumentationNodeData(int? id, SharedObjectTypeEnum.ObjectType objectType,
            SharedDatabaseTypeEnum.DatabaseType? databaseType, SharedDatabaseClassEnum.DatabaseClass? databaseClass)
        {
            return new NodeData
            {
                Id = id,
                Type = objectType,
                Class = databaseClass,
                CustomInfo = databaseType
            };
        }

        public NodeData GetDomainNodeData(int id, SharedDatabaseClassEnum.DatabaseClass? databaseClass)
        {
            return new NodeData
            {
                Id = id,
                Type = SharedDatabaseClassEnum.GetDatabaseClassObjectType(databaseClass) ?? SharedObjectTypeEnum.ObjectType.Domain,
                Class = databaseClass
            };
        }

        /// <param name="glossaryId">Id of the glossary (its documentation id).</param>
        public NodeData GetGlossaryNodeData(int glossaryId)
        {
            return new NodeData
            {
                Id = glossaryId,
                Type = SharedObjectTypeEnum.ObjectType.Glossary,
                Class = SharedDatabaseClassEnum.DatabaseClass.BusinessGlossary
            };
        }

        /// <summary>
        /// A glossary entry (term) in its glossary; the entry type title goes to CustomInfo.
        /// </summary>
        public NodeData GetGlossaryEntryNodeData(int id, int glossaryId, int? parentId, string typeTitle)
        {
            return new NodeData
            {
                Id = id,
                Type = SharedObjectTypeEnum.ObjectType.Term,
                ContainerId = glossaryId,
                ContainerType = SharedObjectTypeEnum.ObjectType.Glossary,
                ContainerClass = SharedDatabaseClassEnum.DatabaseClass.BusinessGlossary,
                ParentObjectId = parentId,
                CustomInfo = typeTitle
            };
        }
    }
}
