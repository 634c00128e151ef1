/*
 * Builds and updates the containers navigation tree: a repository node with business domain, data
 * domain, glossary and data source folders holding documentation, domain and area nodes.
 * LoadDBData rebuilds the whole tree from the navigation data layer controller. AddContainer and
 * the Add methods load one object, register it with that controller and insert it in alphabetical
 * position under an existing folder or parent. Load and insert work runs between the tree list's
 * BeginUpdate and EndUpdate. Failures there go to the passed exception handler, so callers get
 * null or a partly filled tree instead of an exception.
 */
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Collections;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.MenuTree
{
    public class ContainersDBTreeMenu : DBTreeMenu
    {
        /// <summary>
        /// Typed views of the base class's treeList and DBTree; each yields null if the underlying
        /// instance is of another type.
        /// </summary>
        private ContainersMenuTreeList ContainersMenuTreeList => treeList as ContainersMenuTreeList;
        private ContainersDBTree ContainersDBTree => this.DBTree as ContainersDBTree;

        public DBTreeNode RepositoryNode => ContainersDBTree?.RepositoryNode;

        public ContainersDBTreeMenu(
            MenuTreeList treeList,
            INavigationController navigationController,
            INavigationDataLayerController menuDataLayerController)
         : base(treeList, navigationController, menuDataLayerController)
        {
            // Replaces the base tree with a ContainersDBTree so the folder lookups used by the Add
            // methods are available.
            this.DBTree = new ContainersDBTree();
        }

        #region --- General Methods ---

        public DBTree LoadDBData(IExceptionHandler exceptionHandler)
        {
            // Redraw is suspended before ClearData so clearing and refilling show up as a single
            // update.
            this.treeList.BeginUpdate();
            this.ClearData();
            try
            {
                // Repository
                RepositoryDBTreeNode repositoryNode = new RepositoryDBTreeNode();
                // The repository node is stored on the tree but never added to it, so the tree's
                // own items are just the four folders and each Single lookup in ContainersDBTree
                // finds one match.
                this.ContainersDBTree.RepositoryNode = repositoryNode;

                // Business Domains
                RepositoryFolderDBTreeNode businessDomainsNode = new RepositoryFolderDBTreeNode(
                    SharedObjectTypeEnum.ObjectType.FolderDomains,
                    SharedObjectTypeEnum.ObjectType.Domain,
                    SharedDatabaseClassEnum.DatabaseClass.BusinessDomain)
                { ParentNode = repositoryNode };
                this.ContainersDBTree.Add(businessDomainsNode);

                // Data Domains
                RepositoryFolderDBTreeNode dataDomainsNode = new RepositoryFolderDBTreeNode(
                    SharedObjectTypeEnum.ObjectType.FolderDomains,
                    SharedObjectTypeEnum.ObjectType.Domain,
                    SharedDatabaseClassEnum.DatabaseClass.DataDomain)
                { ParentNode = repositoryNode };
                this.ContainersDBTree.Add(dataDomainsNode);

                // Glossaries
                RepositoryFolderDBTreeNode glossariesNode = new RepositoryFolderDBTreeNode(
                    SharedObjectTypeEnum.ObjectType.FolderGlossaries,
                    SharedObjectTypeEnum.ObjectType.Glossary,
                    SharedDatabaseClassEnum.DatabaseClass.Glossary)
                { ParentNode = repositoryNode };
                this.ContainersDBTree.Add(glossariesNode);

                // Data Sources
                RepositoryFolderDBTreeNode databasesNode = new RepositoryFolderDBTreeNode(
                    SharedObjectTypeEnum.ObjectType.FolderSources,
                    SharedObjectTypeEnum.ObjectType.Database,
                    SharedDatabaseClassEnum.DatabaseClass.Database)
                { ParentNode = repositoryNode };
                this.ContainersDBTree.Add(databasesNode);

                // Repository -> Business Domain / Data Domain / Glossaries / Data Sources
                repositoryNode.Nodes.Add(businessDomainsNode);
                repositoryNode.Nodes.Add(dataDomainsNode);
                repositoryNode.Nodes.Add(glossariesNode);
                repositoryNode.Nodes.Add(databasesNode);

                // Get objects for menu
                List<DBTreeNode> nodesToAdd = new List<DBTreeNode>();
                var databases = navigationDataLayerController.GetDatabaseMenuObjects();
                // Each group is sorted on its own (documentations by Name, domains by Title) and
                // the groups are appended in turn; the placement loop keeps that order, so each
                // folder's children stay in the order of their group.
                nodesToAdd.AddRange(databases.Select(x => new DocumentationDBTreeNode(x.Value)).OrderBy(x => x.Name));

                var glossaries = navigationDataLayerController.GetGlossaryMenuObjects();
                nodesToAdd.AddRange(glossaries.Select(x => new DocumentationDBTreeNode(x.Value)).OrderBy(x => x.Name));

                // Materialized with ToList because this list is enumerated again below to attach
                // areas, and it must hold the same node instances that were placed in the folders
                // rather than new ones from a re-run Select.
                var domains = navigationDataLayerController.GetDomainMenuObjects().Select(x => new DomainDBTreeNode(x.Value)).OrderBy(x => x.Title).ToList();
                nodesToAdd.AddRange(domains);

                // Add nodes
                foreach (DBTreeNode node in nodesToAdd)
                {
                    // Places each node by its container class and sets its back-reference; a node
                    // whose class matches no case gets no parent and stays out of the tree.
                    switch (node.ContainerClass)
                    {
                        case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                            businessDomainsNode.Nodes.Add(node);
                            node.ParentNode = businessDomainsNode;
                            break;
                        case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                            dataDomainsNode.Nodes.Add(node);
                            node.ParentNode = dataDomainsNode;
                            break;
                        case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                            glossariesNode.Nodes.Add(node);
                            node.ParentNode = glossariesNode;
                            break;
                        case SharedDatabaseClassEnum.DatabaseClass.GenericDatabase:
                        case SharedDatabaseClassEnum.DatabaseClass.Database:
                        case SharedDatabaseClassEnum.DatabaseClass.Manual:
                        case SharedDatabaseClassEnum.DatabaseClass.Reporting:
                            databasesNode.Nodes.Add(node);
                            node.ParentNode = databasesNode;
                            break;
                    }
                }
                var areas = navigationDataLayerController.GetAreaMenuObjects();

                foreach (var domain in domains)
                {
                    // Areas are attached to every data domain, but to business domains only when
                    // DomainsHelper.HasLicense is true.
                    if (DomainsHelper.HasLicense || domain.ContainerClass != SharedDatabaseClassEnum.DatabaseClass.BusinessDomain)
                    {
                        // If the lookup leaves areasObjects null, GroupBy is skipped and null is
                        // passed on. Otherwise the domain's areas are grouped by ParentAreaId so
                        // the helper can match each area to its parent.
                        areas.TryGetIndexed(domain.Id, out var areasObjects);
                        DBTreeHelpers.PrepareAreasLevelData(domain.Domain, domain, null, areasObjects?.GroupBy(x => x.ParentAreaId));
                    }
                }
            }
            catch (Exception e)
            {
                // The failure is reported and the tree built so far is still returned; EndUpdate
                // below runs in both cases.
                exceptionHandler.Handle(e, "Error when retrieving databases' data");
            }

            this.treeList.EndUpdate();

            return ContainersDBTree;
        }
        #endregion

        #region -- Add/Remove Containers --
        public DBTreeNode AddContainer(int containerId, SharedDatabaseClassEnum.DatabaseClass containerType, int? parentId,
            SharedDatabaseClassEnum.DatabaseClass? parentClass, IExceptionHandler exceptionHandler)
        {
            // Routes by container class. Only areas use parentId and parentClass, since they hang
            // under a domain or other container rather than a fixed folder.
            switch (containerType)
            {
                case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                    return AddGlossary(containerId, exceptionHandler);
                case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                    return AddDomain(containerId, exceptionHandler);
                case SharedDatabaseClassEnum.DatabaseClass.GenericDatabase:
                case SharedDatabaseClassEnum.DatabaseClass.Database:
                case SharedDatabaseClassEnum.DatabaseClass.Manual:
                case SharedDatabaseClassEnum.DatabaseClass.Reporting:
                    return AddDatabase(containerId, exceptionHandler);
                case SharedDatabaseClassEnum.DatabaseClass.BusinessArea:
                case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                    return AddArea(containerId, parentId, parentClass, exceptionHandler);
                default:
                    // Unsupported classes throw outside any handler, unlike load failures inside
                    // the Add methods, which are reported and give null.
                    throw new NotImplementedException($"Method '{nameof(AddContainer)}' is not implemented for '{containerType}' class");
            }
        }

        public DBTreeNode AddDatabase(int databaseId, IExceptionHandler exceptionHandler)
        {
            DBTreeNode node = null;
            treeList.BeginUpdate();

            try
            {
                DocumentationForMenuObject database = StaticData.UnitOfWork.Database.GetDataByIdForMenu(databaseId);
                // Registers the object with the navigation data layer controller, as LoadDBData
                // does for the objects it reads, before the node is built.
                navigationDataLayerController.AddDocumentationForMenuContainer(database);
                node = new DocumentationDBTreeNode(database) { ParentNode = this.ContainersDBTree.DataSourcesFolder };

                // Inserted by Title. DataSourcesFolder uses Single, so this throws, and the error
                // is reported, if LoadDBData has not created the folders.
                this.ContainersDBTree.DataSourcesFolder.Nodes.InsertAlphabetically(node, x => x.Title);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error when retrieving database's data.");
            }
            treeList.EndUpdate();

            // Null when loading or inserting failed and the error was handled.
            return node;
        }

        private DBTreeNode AddGlossary(int databaseId, IExceptionHandler exceptionHandler)
        {
            DBTreeNode glossaryNode = null;
            treeList.BeginUpdate();
            try
            {
                // Glossaries are read through the same Database repository call as data sources.
                var glossary = StaticData.UnitOfWork.Database.GetDataByIdForMenu(databaseId);
                navigationDataLayerController.AddGlossaryForMenuContainer(glossary);
                glossaryNode = new DocumentationDBTreeNode(glossary) { ParentNode = this.ContainersDBTree.GlossariesFolder };

                // Inserted under the glossaries folder by Title, keeping the folder alphabetical.
                this.ContainersDBTree.GlossariesFolder.Nodes.InsertAlphabetically(glossaryNode, x => x.Title);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error when retrieving Glossary's data.");
            }
            treeList.EndUpdate();

            return glossaryNode;
        }

        private DBTreeNode AddDomain(int domainId, IExceptionHandler exceptionHandler)
        {
            DBTreeNode domainNode = null;
            treeList.BeginUpdate();

            try
            {
                var domain = StaticData.UnitOfWork.Domain.GetDomainForMenu(domainId);
                if (domain == null)
                {
                    // The early return skips the EndUpdate at the end of the method, so it is
                    // called here to keep BeginUpdate and EndUpdate paired.
                    treeList.EndUpdate();
                    return null;
                }
                navigationDataLayerController.AddDomainForMenuContainer(domain);

                // The parent folder is picked from the domain's class; any class other than data
                // or business domain gives a null parent.
                DomainDBTreeNode node = new DomainDBTreeNode(domain)
                {
                    ParentNode = domain.DatabaseClass switch
                    {
                        SharedDatabaseClassEnum.DatabaseClass.DataDomain => this.ContainersDBTree.DataDomainsFolder,
                        SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => this.ContainersDBTree.BusinessDomainsFolder,
                        _ => null,
                    }
                };
                domainNode = node;

                // Domains are ordered by BaseName. A domain of any other class is registered and
                // returned, but not inserted anywhere.
                switch (domain.DatabaseClass)
                {
                    case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                        this.ContainersDBTree.DataDomainsFolder.Nodes.InsertAlphabetically(domainNode, x => x.BaseName);
                        break;
                    case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain:
                        this.ContainersDBTree.BusinessDomainsFolder.Nodes.InsertAlphabetically(domainNode, x => x.BaseName);
                        break;
                }
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error when retrieving Domain's data.");
            }
            treeList.EndUpdate();

            return domainNode;
        }

        private DBTreeNode AddArea(int areaId, int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass,
            IExceptionHandler exceptionHandler)
        {
            // Areas need both parent id and parent class. These checks throw before BeginUpdate
            // and are not passed to the exception handler.
            ArgumentNullException.ThrowIfNull(parentId, nameof(parentId));
            ArgumentNullException.ThrowIfNull(parentClass, nameof(parentClass));
            DBTreeNode areaNode = null;
            treeList.BeginUpdate();
            try
            {
                var area = StaticData.UnitOfWork.Area.GetAreaForMenu(areaId);

                if (area == null)
                {
                    treeList.EndUpdate();
                    return null;
                }
                navigationDataLayerController.AddAreaForMenuContainer(area);

                // Find parent tree node
                DBTreeNode parentTreeNode = ContainersMenuTreeList.FindContainerNode(parentId.Value, parentClass.Value, null)
                    ?.ToDBTreeNode();

                // Thrown inside the try, so the handler reports it and the method returns null
                // without touching the tree.
                if (parentTreeNode == null)
                {
                    throw new Exception($"Could not locate parent for the area with id {areaId}");
                }

                // The parent must implement IDomainConvertible, because the new area node is built
                // with the parent's domain.
                IDomainConvertible domainParent = parentTreeNode as IDomainConvertible;
                if (domainParent == null)
                {
                    throw new ArgumentException($"Parent of class {parentClass} with " +
                        $"id {parentId} can not be converted to a domain");
                }

                areaNode = new AreaDBTreeNode(area, domainParent.Domain) { ParentNode = parentTreeNode };
                // Inserted among the parent's children by Title, so the area sits alphabetically
                // next to its siblings.
                parentTreeNode.Nodes.InsertAlphabetically(areaNode, x => x.Title);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error when retrieving area's data.");
            }
            treeList.EndUpdate();

            return areaNode;
        }
        #endregion

        /// <summary>
        /// Collects nodes depth-first, each node before its descendants. Area nodes are left out,
        /// but their subtrees are still searched, so a non-area container below an area is still
        /// returned. Example: starting at the repository, the result lists whichever of the
        /// repository, folders and domains report IsContainer, skipping every area.
        /// </summary>
        public IList<DBTreeNode> FindContainerNoAreaDBNodes(DBTreeNode node)
        {
            var list = new List<DBTreeNode>();
            if (node.IsContainer && node.ObjectType != SharedObjectTypeEnum.ObjectType.Area)
            {
                list.Add(node);
            }

            if (node?.Nodes.Count > 0)
            {
                foreach (var child in node.Nodes)
                {
                    list.AddRange(FindContainerNoAreaDBNodes(child));
                }
            }

            return list;
        }
    }
}
