/*
 * Fills the navigation tree with the contents of one opened container, such as a domain, area,
 * glossary, database or reporting source. LoadDBData clears the previous contents and picks a tree
 * or flat loader from the container's object type and the requested view. Each loader then picks a
 * branch from the container's class, fetches linked or owned objects through the navigation
 * data-layer controller and lets that controller build the nodes. Domain and area loading first
 * reduce linked objects to a map from object type to a set of ids, without columns. The opened
 * container is stored on the ContentDBTree, so callers can read it through OpenedContainer until
 * the next clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.MenuTree.Views;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
    public class ContentDBTreeMenu : DBTreeMenu
    {
        /// <summary>
        /// Resolves to the tree created in the constructor; the cast yields null only if the base
        /// DBTree property is later set to some other kind of tree.
        /// </summary>
        private ContentDBTree ContentDBTree => DBTree as ContentDBTree;

        public DBTreeNode OpenedContainer => ContentDBTree?.OpenedContainer;

        public ContentDBTreeMenu(MenuTreeList treeList, INavigationController navigationController, INavigationDataLayerController menuDataLayerController) : base(treeList, navigationController, menuDataLayerController)
        {
            DBTree = new ContentDBTree();
        }

        /// <summary>
        /// Also forgets the opened container, so OpenedContainer reads null after a clear until a
        /// loader sets it again.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();

            ContentDBTree.OpenedContainer = null;
        }

        /// <summary>
        /// Returns the filled ContentDBTree. If loading throws, the error goes to exceptionHandler
        /// and is not rethrown, and whatever was added before the failure is returned.
        /// </summary>
        public DBTree LoadDBData(ViewType viewType, DBTreeNode containerNode, bool includeSubcontainers, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the list is
                // released even when a loader or the handler fails.
                treeList.BeginUpdate();

                treeList.CurrentViewType = viewType;
                // Clearing happens before the loaders' folder check, so opening a folder node
                // yields an empty tree.
                ClearData();

                // The loaders work on this copy, so OpenedContainer holds the copy rather than the
                // node passed in.
                var currentNode = containerNode.Clone();

                // Only areas, domains and related domains follow the requested view; any other
                // object type is loaded flat even when TreeView is requested.
                switch (containerNode.ObjectType)
                {
                    case SharedObjectTypeEnum.ObjectType.Area:
                    case SharedObjectTypeEnum.ObjectType.Domain:
                    case SharedObjectTypeEnum.ObjectType.RelatedDomain:
                        switch (viewType)
                        {
                            case ViewType.TreeView:
                                return LoadForTreeView(currentNode, ContentDBTree, includeSubcontainers);
                            case ViewType.FlatView:
                                return LoadForFlatView(currentNode, ContentDBTree, includeSubcontainers);
                            default:
                                // This exception is caught by the catch block below and reported
                                // through the handler, so the caller gets the cleared tree rather
                                // than the exception.
                                throw new NotImplementedException($"Unknown view type {viewType} in {nameof(LoadDBData)}");
                        }
                    default:
                        return LoadForFlatView(currentNode, ContentDBTree, includeSubcontainers);
                }
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, "Error when retrieving data", null);
            }
            finally
            {
                treeList.EndUpdate();
            }

            return ContentDBTree;
        }

        private DBTree LoadForFlatView(DBTreeNode containerNode, DBTree containerNodes, bool includeSubcontainers)
        {
            // A folder node loads nothing, and the tree stays as cleared.
            if (containerNode.IsFolder)
                return ContentDBTree;
            ContentDBTree.OpenedContainer = containerNode;

            switch (containerNode.Class)
            {
                case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                // Business domains and their areas load only with the domains licence. Without it,
                // no case matches and the tree stays empty.
                case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain when DomainsHelper.HasLicense:
                    LoadDomainData(containerNode, containerNodes, includeSubcontainers, ViewType.FlatView);
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessArea when DomainsHelper.HasLicense:
                    LoadAreaData(containerNode, containerNodes, includeSubcontainers, ViewType.FlatView);
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                    if (Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Glossary))
                    {
                        // Terms without a type id are dropped, so untyped terms do not appear in
                        // the flat view; the rest are grouped into one list per type id.
                        var groupedTerms = navigationDataLayerController.GetTermObjectsByGlossaryId(containerNode.Id)
                            .Where(x => x.TypeId != null)
                            .GroupBy(x => x.TypeId.Value)
                            .ToDictionary(x => x.Key, x => x.ToList());
                        var usedTermTypes = groupedTerms.Keys.ToList();
                        // Only types that have terms are visited, so the groupedTerms lookup
                        // always finds its key. Example: used types with Sort 2 and Sort 1 plus an
                        // unused third give Sort 1 first, then Sort 2, and the third is skipped;
                        // equal Sort values fall back to Title.
                        foreach (var termType in StaticData.UnitOfWork.GlossaryTermTypes.GetAll().Where(x => usedTermTypes.Contains(x.TermTypeId)).OrderBy(x => x.Sort).ThenBy(x => x.Title))
                        {
                            navigationDataLayerController.AddTerms(containerNode, this.ContentDBTree, termType, groupedTerms[termType.TermTypeId], false);
                        }
                    }
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.Database:
                case SharedDatabaseClassEnum.DatabaseClass.Reporting:
                    {
                        // One entry per included folder type, each list sorted by SortValue; a
                        // type with no objects still gets an entry with an empty list.
                        Dictionary<SharedObjectTypeEnum.ObjectType, List<Model.Data.Common.Objects.ObjectForMenuObject>> objects = new();
                        foreach (var item in SharedObjectTypeEnum.GetTreeFoldersInOrder())
                        {
                            // The flat database view loads only folder types the code knows how to
                            // show. Lookups are included only with the lookups licence.
                            if (item == SharedObjectTypeEnum.ObjectType.Lookup && Forms.Lookups.LookupsHelper.HasLicense
                                || item == SharedObjectTypeEnum.ObjectType.Glossary
                                || SharedObjectTypeEnum.IsTableLikeObject(item) || SharedObjectTypeEnum.IsProcedureLikeObject(item) || SharedObjectTypeEnum.IsReportLikeObject(item))
                            {
                                var o = navigationDataLayerController.GetMenuObjectsByDatabaseId(item, containerNode.Id).OrderBy(x => x.SortValue).ToList();
                                objects.Add(item, o);
                            }
                        }

                        // The controller builds the folder and object nodes under the container
                        // from this map.
                        navigationDataLayerController.PrepareDatabaseAndReportingTreeStructure(containerNode, containerNodes, objects);
                        break;
                    }
            }

            return ContentDBTree;
        }

        /// <summary>
        /// Handles only glossaries, areas and domains; any other class leaves the tree empty, with
        /// only OpenedContainer set.
        /// </summary>
        private DBTree LoadForTreeView(DBTreeNode containerNode, DBTree containerNodes, bool includeSubcontainers)
        {
            if (containerNode.IsFolder)
                return ContentDBTree;

            ContentDBTree.OpenedContainer = containerNode;
            switch (containerNode.Class)
            {
                case SharedDatabaseClassEnum.DatabaseClass.Glossary:
                    if (Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Glossary))
                    {
                        // Unlike the flat view, all terms are kept here, untyped ones included,
                        // and grouped by parent id so the hierarchy can be rebuilt level by level.
                        var groupedTerms = navigationDataLayerController.GetTermObjectsByGlossaryId(containerNode.Id).GroupBy(x => x.ParentId).ToList();
                        // A glossary with no terms gets no Term folder.
                        if (groupedTerms.Count > 0)
                        {
                            var treeNode = DBTreeHelpers.PrepareObjectFolder(containerNode, containerNodes, SharedObjectTypeEnum.ObjectType.Term, true);
                            containerNode.Nodes.Add(treeNode);
                            // Builds the term hierarchy under the new Term folder, starting from a
                            // null parent.
                            DBTreeHelpers.PrepareGlossaryLevelData(navigationDataLayerController, treeNode, null, groupedTerms);
                        }
                    }
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.DataArea:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessArea when DomainsHelper.HasLicense:
                    LoadAreaData(containerNode, containerNodes, includeSubcontainers, ViewType.TreeView);
                    break;
                case SharedDatabaseClassEnum.DatabaseClass.DataDomain:
                case SharedDatabaseClassEnum.DatabaseClass.BusinessDomain when DomainsHelper.HasLicense:
                    LoadDomainData(containerNode, containerNodes, includeSubcontainers, ViewType.TreeView);
                    break;
            }
            return ContentDBTree;
        }

        /// <summary>
        /// Collects the objects linked to an area, optionally with its descendant areas, and hands
        /// them to the controller as a type-to-id-set map for the requested view.
        /// </summary>
        private void LoadAreaData(DBTreeNode containerNode, DBTree containerNodes, bool includeSubcontainers, ViewType viewType)
        {
            IEnumerable<Model.Data.Common.Objects.LinkedObject> ids;

            if (includeSubcontainers)
            {
                // Each id from GetAreaWithAllChildsIds is queried separately with the container's
                // object type, so an object linked to several of these areas can appear more than
                // once; the sets below collapse repeats per type.
                ids = navigationDataLayerController.GetAreaWithAllChildsIds(containerNode.Id).SelectMany(x => navigationDataLayerController.GetObjectsLinkedToLinkableContainer(containerNode.ObjectType, x));
            }
            else
            {
                ids = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(containerNode.ObjectType, containerNode.Id);
            }

            // Column links are dropped. Example: links of type A to ids 5 and 5, of type B to id 7
            // and a Column link to id 9 become {A: {5}, B: {7}}.
            var linkableObjectIdsDictionary = ids.GroupBy(x => x.LinkedObjectTypeEnum).Where(x => x.Key != SharedObjectTypeEnum.ObjectType.Column).ToDictionary(x => x.Key, y => y.Select(z => z.LinkedObjectId).ToHashSet());

            // A view type other than these two reloads nothing.
            switch (viewType)
            {
                case ViewType.TreeView:
                    navigationDataLayerController.ReloadDomainAreaTreeData(containerNode, containerNodes, linkableObjectIdsDictionary);
                    break;
                case ViewType.FlatView:
                    navigationDataLayerController.ReloadDomainAreaFlatData(containerNode, containerNodes, linkableObjectIdsDictionary);
                    break;
            }
        }

        /// <summary>
        /// The domain's own links are always fetched; with subcontainers, the areas found under the
        /// domain id in the controller's area index are added.
        /// </summary>
        private void LoadDomainData(DBTreeNode containerNode, DBTree containerNodes, bool includeSubcontainers, ViewType viewType)
        {
            var ids = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(containerNode.ObjectType, containerNode.Id);

            if (includeSubcontainers)
            {
                // If the index has no entry for this domain, nothing is added. Each area is
                // queried as an Area container whatever the domain's own object type, and
                // ToHashSet drops repeated LinkedObject values as their equality defines them.
                ids = ids.Concat(navigationDataLayerController.GetAreaMenuObjects().TryGetIndexed(containerNode.Id, out var areaWithChildren)
                    ? areaWithChildren.SelectMany(x => navigationDataLayerController.GetObjectsLinkedToLinkableContainer(SharedObjectTypeEnum.ObjectType.Area, x.Id))
                    : Enumerable.Empty<Model.Data.Common.Objects.LinkedObject>()).ToHashSet();
            }

            // Same reduction as in LoadAreaData: column links dropped, ids deduplicated per type.
            var linkableObjectIdsDictionary = ids.GroupBy(x => x.LinkedObjectTypeEnum).Where(x => x.Key != SharedObjectTypeEnum.ObjectType.Column).ToDictionary(x => x.Key, y => y.Select(z => z.LinkedObjectId).ToHashSet());

            switch (viewType)
            {
                case ViewType.TreeView:
                    navigationDataLayerController.ReloadDomainAreaTreeData(containerNode, containerNodes, linkableObjectIdsDictionary);
                    break;
                case ViewType.FlatView:
                    navigationDataLayerController.ReloadDomainAreaFlatData(containerNode, containerNodes, linkableObjectIdsDictionary);
                    break;
            }
        }
    }
}
