/*
 * Gives named access to the four top-level folders of the containers tree. Each folder property
 * searches the tree's own items with Single, matching on the contained object type and, for the
 * two domain folders, also on container class. Single throws if a folder is missing or duplicated,
 * so these lookups need the folders to have been added first. IsTreeEmpty is true when none of the
 * four folders has a child node.
 */
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.App.MenuTree
{
    public class ContainersDBTree : DBTree
    {
        /// <summary>
        /// Kept separately from the tree's items: it is the parent of the folders, not one of the
        /// nodes the Single lookups search.
        /// </summary>
        public DBTreeNode RepositoryNode { get; set; }

        public bool IsTreeEmpty =>
            BusinessDomainsFolder?.Nodes?.Any() != true &&
            DataDomainsFolder?.Nodes?.Any() != true &&
            DataSourcesFolder?.Nodes?.Any() != true &&
            GlossariesFolder?.Nodes?.Any() != true;


        public DBTreeNode BusinessDomainsFolder => this.Single(x =>
            x.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Domain &&
            x.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.BusinessDomain);

        public DBTreeNode DataDomainsFolder => this.Single(x =>
            x.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Domain &&
            x.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.DataDomain);
        public DBTreeNode DataSourcesFolder => this.Single(x =>
            x.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Database);
        public DBTreeNode GlossariesFolder => this.Single(x =>
            x.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Glossary);
    }
}
