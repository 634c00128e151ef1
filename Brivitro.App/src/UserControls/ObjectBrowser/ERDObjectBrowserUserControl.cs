/*
 * Drives the object browser for the ERD tool. It lists only object types that can be added to a
 * diagram, turns on multi-select, and marks browser items as suggested based on the relations of
 * nodes already on the diagram. The base control calls the overridden hooks. SetSuggestedRecords
 * reads the typed manager's diagram nodes and ignored nodes to set each item's IsRelatedToSelected
 * and IsSuggested flags.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Data.Repository;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools.ERD;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.Model.Data.Catalogs;
using Brivitro.Model.Data.Databases;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Pages;
using Brivitro.Model.Data.Schemas;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.UserControls.ObjectBrowser
{
    public class ERDObjectBrowserUserControl : ObjectBrowserUserControl
    {
        /// <summary>
        /// Casts the base manager, so it returns null when the base holds a manager of another
        /// type.
        /// </summary>
        public ERDObjectBrowserManager ObjectBrowserManager
        {
            get
            {
                return base.ObjectBrowserManager as ERDObjectBrowserManager;
            }

            set
            {
                base.ObjectBrowserManager = value;
            }
        }

        public ERDObjectBrowserUserControl()
        {
            AccessibleName = "ERD_BROWSER";
        }

        /// <summary>
        /// Yields the keys of ObjectTypesStrategy entries whose CanBeAddedToERD is true, which
        /// limits the browser's type filter.
        /// </summary>
        protected override IEnumerable<SharedObjectTypeEnum.ObjectType> GetFilterObjectTypes()
        {
            foreach (var objectType in ObjectTypesStrategy.ObjectTypes.Where(x => x.Value.CanBeAddedToERD))
            {
                yield return objectType.Key;
            }
        }

        public void SetParameters(DBTreeNode dbTreeNode)
        {
            // Multi-select is set before the base setup runs.
            AllowMultiSelect = true;
            base.SetParameters(dbTreeNode);
        }

        protected override void SetSuggestedRecords(List<ObjectBrowserItem> filteredNodes)
        {
            // Items that are not ERDObjectBrowserItem instances are dropped and never get flags
            // set.
            var nodesList = filteredNodes.Select(x => x as ERDObjectBrowserItem).Where(x => x != null).ToList();
            var ignoredNodes = ObjectBrowserManager.IgnoredNodes.Where(x => !x.Deleted).OrderBy(x => x.DisplayName).ToList();

            var selectedNodes = ObjectBrowserManager.Elements.Nodes.Where(x => x.Selected);
            var filtered = !(selectedNodes?.Any() ?? false); // when tool opened but nothing is selected
            var selectedEntityTypes = SelectedEntityTypes;

            if (ignoredNodes == null)
            {
                return;
            }
            // Resets every flag first, so marks from an earlier pass do not linger.
            foreach (var item in nodesList)
            {
                item.NodeData.IsRelatedToSelected = false;
            }

            // With no node selected, a relation with status "A" to any diagram node counts.
            // Module-sourced items are suggested even without such a relation.
            if (filtered)
            {
                foreach (var item in nodesList
                             .Where(y => ObjectBrowserManager.Elements.Nodes
                                 .Any(x => x.RelationsPkTables?.Any(b => b.TableId == y.NodeData.TableId && b.RelationStatus.Equals("A")) == true
                                           || x.RelationsFkTables?.Any(b => b.TableId == y.NodeData.TableId && b.RelationStatus.Equals("A")) == true)))
                {
                    item.NodeData.IsRelatedToSelected = true;
                }

                foreach (var item in nodesList)
                {
                    item.IsSuggested = item.NodeData.NodeSource == Enums.ERDNodeSource.Module || item.NodeData.IsRelatedToSelected;
                }
            }

            // With a selection, only relations with status "A" of the selected nodes count, and
            // module source no longer makes an item suggested.
            if (!filtered)
            {
                var relatedNodes = nodesList
                    .Where(y => selectedNodes?.Any(x => x.Selected
                                                        && (x.RelationsPkTables?.Any(b => b.TableId == y.NodeData.TableId && b.RelationStatus.Equals("A")) == true
                                                            || x.RelationsFkTables?.Any(b => b.TableId == y.NodeData.TableId && b.RelationStatus.Equals("A")) == true)) ?? false)
                    .Select(x => x.NodeData);

                foreach (var relatedNode in relatedNodes)
                {
                    relatedNode.IsRelatedToSelected = true;
                }

                // Only the first selected node is passed to SetRelatedTables, together with the
                // non-deleted ignored nodes sorted by DisplayName.
                Node allSelectedElementsData = selectedNodes.FirstOrDefault();

                if (allSelectedElementsData != null)
                {
                    ERDObjectBrowserManager.SetRelatedTables(allSelectedElementsData, ignoredNodes);
                }

                foreach (var item in nodesList)
                {
                    item.IsSuggested = item.NodeData.IsRelatedToSelected;
                }
            }
        }

        /// <summary>
        /// Supplies the documentation list from the database data without glossary.
        /// </summary>
        protected override List<DocumentationForMenuObject> GetDocumentationsList()
        {
            return StaticData.UnitOfWork.Database.GetDataWithoutGlossaryForMenu();
        }
    }
}
