/*
 * Builds parts of the navigation tree: folder nodes for a parent, and nested area and glossary
 * term hierarchies filled in from items grouped by parent id. For each item in the group whose key
 * matches the given parent id, both level-data methods create a node under the current parent and
 * then recurse with that node's id. This places children beneath their parents, sorted by title at
 * every level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree
{
    public static class DBTreeHelpers
    {
        public static DBTreeNode CreateFolderNode(DBTreeNode parentNode, SharedObjectTypeEnum.ObjectType folderOwnerType,
            SharedObjectTypeEnum.ObjectType containedObjectsType)
        {
            // The folder's ParentNode is set, but the folder is not added to the parent's Nodes
            // here.
            return new FolderDBTreeNode(containedObjectsType, folderOwnerType) { ParentNode = parentNode };
        }


        public static DBTreeNode PrepareObjectFolder(DBTreeNode parentNode, DBTree parentNodes,
            SharedObjectTypeEnum.ObjectType objectType, bool addFolderToParentNode)
        {
            // Only Database, ServerConnectionCollection, CustomImage and Area parents are
            // accepted, each giving a FolderForDatabase owner type; any other parent type throws
            // NotSupportedException.
            var type = parentNode.ObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.Database or SharedObjectTypeEnum.ObjectType.ServerConnectionCollection
                    or SharedObjectTypeEnum.ObjectType.CustomImage or SharedObjectTypeEnum.ObjectType.Area =>
                    SharedObjectTypeEnum.ObjectType.FolderForDatabase,
                _ => throw new NotSupportedException()
            };
            var folder = CreateFolderNode(parentNode, type, objectType);
            // When addFolderToParentNode is false, the folder is only returned, and the caller
            // must insert it.
            if (addFolderToParentNode)
            {
                parentNodes.Add(folder);
            }

            return folder;
        }



        public static void PrepareGlossaryLevelData(INavigationDataLayerController navigationDataLayerController, DBTreeNode termsFolder, int? parentId,
            IEnumerable<IGrouping<int?, TermForMenuObject>> groupedTerms)
        {

            if (groupedTerms == null) return;
            foreach (var group in groupedTerms.Where(x => x.Key == parentId))
            {

                foreach (var term in group.OrderBy(x => x.Title))
                {
                    // Looked up again for each term, keyed by the current parent's ContainerId; a
                    // missing key yields the default value.
                    var termDocumentation = navigationDataLayerController.GetGlossaryMenuObjects().GetValueOrDefault(termsFolder.ContainerId);
                    var termNode = new TermDBTreeNode(term, termDocumentation) { ParentNode = termsFolder };
                    termsFolder.Nodes.Add(termNode);
                    // Recursing with the new node as parent and its id as parentId puts the terms
                    // whose group key equals that id beneath it, and recursion ends when no group
                    // matches.
                    PrepareGlossaryLevelData(navigationDataLayerController, termNode, termNode?.Id, groupedTerms);
                }
            }
        }

        public static void PrepareAreasLevelData(DomainForMenuObject parentDomain, DBTreeNode domainOrParentAreaNode, int? parentId, IEnumerable<IGrouping<int?, AreaForMenuObject>> groupedAreas)
        {
            if (groupedAreas == null) return;

            foreach (var group in groupedAreas.Where(x => x.Key == parentId))
            {
                foreach (var area in group.OrderBy(x => x.Title))
                {
                    var areaNode = new AreaDBTreeNode(area, parentDomain) { ParentNode = domainOrParentAreaNode };
                    domainOrParentAreaNode.Nodes.Add(areaNode);
                    // Every area node shares parentDomain, and the recursion goes as deep as the
                    // data does, whatever AREA_MAX_LEVELS says.
                    PrepareAreasLevelData(parentDomain, areaNode, areaNode.Id, groupedAreas);
                }
            }
        }
    }
}
