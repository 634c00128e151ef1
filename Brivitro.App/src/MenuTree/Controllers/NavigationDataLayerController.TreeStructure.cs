/*
 * Builds the navigation tree for a domain area. When terms are licensed, it first adds a glossary
 * section: glossaries linked directly or through a linked term, each holding its terms grouped by
 * type. It then adds a data section with one node per database, holding the linked tables,
 * procedures, reports, lookups and semantic models. Nodes go into containerNodes and are mirrored
 * into containerNode.Nodes when those are different collections.
 * PrepareDatabaseAndReportingTreeStructure fills one database node from a per-type object map.
 * ReloadWholeContainerFromRepository reloads each folder a container class allows; reporting
 * containers are skipped without the Reporting functionality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Enums;
using Brivitro.App.MenuTree.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Licences;
namespace Brivitro.App.MenuTree.Controllers
{
    /// <summary>
    /// This is controller responsible for filling all data needed for navigation tab.
    /// Place all navigation related methods here.
    /// </summary>
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        /// <summary>
        /// Method is responsible for filling navigation tab for Domain area.
        /// </summary>
        /// <param name="containerNode">Node which will filled with all subnodes.</param>
        /// <param name="containerNodes">Nodes collection, where folders are added (it includes containerNode).</param>
        public void ReloadDomainAreaTreeData(DBTreeNode containerNode, DBTree containerNodes,
            Dictionary<SharedObjectTypeEnum.ObjectType, HashSet<int>> objectsDictionary)
        {
            // Without the Terms functionality no glossary section is built, and the method goes
            // straight to the data section.
            if (Licences.Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Terms))
            {
                //filter documentations
                var termIds = objectsDictionary.GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Term, new HashSet<int>());

                // A term's DatabaseId is used as its glossary id. Merging those ids into the
                // linked glossary ids makes a glossary appear when only its terms are linked. For
                // example, glossary 5 linked directly and a term of glossary 7 give nodes for both
                // 5 and 7.
                var termsForPackage = GetTermMenuObjects().GetValues(termIds.ToList());
                var linkedGlossariesIds = objectsDictionary.GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Glossary, new HashSet<int>());
                linkedGlossariesIds.UnionWith(termsForPackage.Select(x => x.DatabaseId));

                // Glossary nodes keep the order in which GetGlossaryMenuObjects enumerates them.
                var documentations = GetGlossaryMenuObjects().Where(x => linkedGlossariesIds.Contains(x.Value.DatabaseId)).Select(x => new DocumentationDBTreeNode(x.Value) { ParentNode = containerNode}).ToList();
                if (documentations.Count > 0)
                {
                    // The separator is added only when at least one glossary node exists, so an
                    // area without glossaries gets no empty heading.
                    var separatorNode = SeparatorDBTreeNode.CreateGlossaryContentSeparator();
                    containerNodes.Add(separatorNode);
                    // This reference check keeps a node from being added twice when the caller
                    // passes containerNode.Nodes itself as containerNodes. The same check guards
                    // every later add.
                    if (containerNode.Nodes != containerNodes)
                    {
                        containerNode.Nodes.Add(separatorNode);
                    }

                    // Grouping by glossary id lets each glossary node below pick out only its own
                    // terms.
                    var terms = termsForPackage.GroupBy(x => x.DatabaseId).ToList();
                    foreach (var documentation in documentations)
                    {
                        containerNodes.Add(documentation);
                        if (containerNode.Nodes != containerNodes)
                        {
                            containerNode.Nodes.Add(documentation);
                        }

                        // A glossary with no linked terms gets an empty list. AddTermsToContainer
                        // then finds no type groups and adds no folders.
                        var t = terms.FirstOrDefault(x => x.Key == documentation.Id)?.ToList();
                        if (t == null)
                        {
                            t = new List<TermForMenuObject>();
                        }

                        AddTermsToContainer(documentation, documentation.Nodes, t);
                    }
                }
            }

            // The map goes from database id to object type to the linked menu objects. It feeds
            // one database node per key.
            var objects = new Dictionary<int, Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectForMenuObject>>>();
            foreach (var objectType in SharedObjectTypeEnum.GetTreeFoldersInOrder())
            {
                // The Lookup folder counts only with the lookup licence and SemanticModel always
                // counts. Any other type counts only if it is table-like, procedure-like or
                // report-like.
                bool alwaysLoaded = false;
                switch (objectType)
                {
                    case SharedObjectTypeEnum.ObjectType.Lookup:
                        alwaysLoaded = LookupsHelper.HasLicense;
                        break;
                    case SharedObjectTypeEnum.ObjectType.SemanticModel:
                        // should be loaded every time no matter of license.
                        alwaysLoaded = true;
                        break;
                }
                if (!alwaysLoaded &&
                    !SharedObjectTypeEnum.IsTableLikeObject(objectType) &&
                    !SharedObjectTypeEnum.IsProcedureLikeObject(objectType) &&
                    !SharedObjectTypeEnum.IsReportLikeObject(objectType))
                {
                    continue;
                }
                // --- Tables, Views, ..., Lookups, ..., Linked objects ---
                var linkedMenuObjects = objectsDictionary
                    .GetValueOrDefault(objectType, new HashSet<int>())
                    .Select(x => GetMenuObjects(objectType).GetValueOrDefault(x))
                    .Where(x => x != null);
                // Ids that GetMenuObjects does not know come back null and are dropped. The rest
                // are grouped by their owning database, so each database and type pair receives
                // its list once.
                foreach (var linkedMenuObject in linkedMenuObjects.GroupBy(x => x.DatabaseId, x => x))
                {
                    objects.AddOrGet(linkedMenuObject.Key, x => new Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectForMenuObject>>())
                        .AddOrGet(objectType, x => linkedMenuObject.ToList());
                }
            }
            
            // A database linked directly gets an entry even with no linked objects, so it still
            // gets a node in the data section.
            foreach (var entry in objectsDictionary.GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Database, new HashSet<int> { }))
            {
                objects.AddOrGet(entry, x => new Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectForMenuObject>>());
            }
            if (objects.Count > 0)
            {
                var separatorNode = SeparatorDBTreeNode.CreateDataContentSeparator();
                containerNodes.Add(separatorNode);
                if (containerNode.Nodes != containerNodes)
                {
                    containerNode.Nodes.Add(separatorNode);
                }
                // Database ids without a database menu object are skipped, and the nodes are
                // ordered by Title.
                foreach (var database in objects.Select(x => GetDatabaseMenuObjects().GetValueOrDefault(x.Key)).Where(x => x != null).OrderBy(x => x.Title))
                {
                    var node = new DocumentationDBTreeNode(database) { ParentNode = containerNode };
                    containerNodes.Add(node);
                    if (containerNode.Nodes != containerNodes)
                    {
                        containerNode.Nodes.Add(node);
                    }

                    // The per-type map is read under the database's DatabaseId, which has to equal
                    // the key the database was looked up by.
                    var allDatabaseObjects = objects[database.DatabaseId];
                    PrepareDatabaseAndReportingTreeStructure(node, node.Nodes, allDatabaseObjects);
                }
            }
        }

        /// <summary>
        /// Terms with no TypeId are left out. The rest are grouped into one folder per term type.
        /// </summary>
        public void AddTermsToContainer(DBTreeNode containerNode, DBTree containerNodes, List<TermForMenuObject> terms)
        {
            var names = terms
                .Where(x => (x.TypeId != null))
                .GroupBy(x => x.TypeId ?? 0)
                .ToDictionary(x => x.Key, x => x.ToList());

            // Type ids unknown to GetTermTypesObjects are skipped, and folders are ordered by
            // Sort, then by ListName.
            foreach (var type in names.Keys
                    .ToList()
                    .Select(x => GetTermTypesObjects().GetValueOrDefault(x))
                    .Where(x => x != null)
                    .OrderBy(x => x.Sort).ThenBy(x => x.ListName)
                )
            {
                AddTerms(containerNode, containerNodes,type, names[type.TermTypeId], false);
            }
        }

        public void PrepareDatabaseAndReportingTreeStructure(DBTreeNode databaseNode, DBTree containerNodes, Dictionary<SharedObjectTypeEnum.ObjectType, List<ObjectForMenuObject>> allDatabaseObjects)
        {
            // Clearing first makes a repeat call rebuild the node's children instead of appending
            // to them. Welcome documentation and unlicensed reporting containers are left with no
            // children.
            containerNodes.Clear();
            if (databaseNode.IsWelcomeDocumentation) return;

            if (databaseNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.Reporting &&
                !StaticData.License.HasFunctionality(FunctionalityEnum.Functionality.Reporting))
            {
                return;
            }

            foreach (SharedObjectTypeEnum.ObjectType objectType in SharedObjectTypeEnum.GetTreeFoldersInOrder())
            {
                List<ObjectForMenuObject> objects = new List<ObjectForMenuObject>();

                // Without the lookup licence the Lookup folder receives an empty list, even when
                // lookups were passed in.
                if (objectType == SharedObjectTypeEnum.ObjectType.Lookup)
                {
                    if (LookupsHelper.HasLicense && allDatabaseObjects.ContainsKey(objectType))
                    {
                        objects = allDatabaseObjects[objectType];
                    }
                }
                else if (allDatabaseObjects.ContainsKey(objectType))
                {
                    objects = allDatabaseObjects[objectType];
                }

                // Types the container class cannot hold get no folder at all. Allowed types reach
                // AddObjects even when their list is empty.
                if (!SharedDatabaseClassEnum.MayContainObject(databaseNode.ContainerClass, objectType))
                {
                    continue;
                }

                AddObjects(databaseNode, containerNodes, objectType, objects, true);
            }
        }

        /// <summary>
        /// The licence check and the class filter match PrepareDatabaseAndReportingTreeStructure.
        /// Here each allowed type is reloaded through ReloadContainerObjects instead of being built
        /// from a prepared map.
        /// </summary>
        public void ReloadWholeContainerFromRepository(int containerId, SharedDatabaseClassEnum.DatabaseClass containerClass)
        {
            if (containerClass == SharedDatabaseClassEnum.DatabaseClass.Reporting &&
                !StaticData.License.HasFunctionality(FunctionalityEnum.Functionality.Reporting))
            {
                return;
            }
            foreach (SharedObjectTypeEnum.ObjectType objectType in SharedObjectTypeEnum.GetTreeFoldersInOrder())
            {
                if (!SharedDatabaseClassEnum.MayContainObject(containerClass, objectType))
                {
                    continue;
                }
                ReloadContainerObjects(containerId, objectType);
            }
        }
    }
}
