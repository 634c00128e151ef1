using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectViewer;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    /// <summary>
    /// Manages the glossary term links (data links) of the object shown in a panel and of its elements
    /// (columns, parameters): reads them, shows them, and adds the menu items that open linked terms
    /// and related objects or make a new term from the selected elements.
    /// </summary>
    public class DataLinksManager
    {
        protected readonly BasePanelControl basePanelControl;
        protected readonly BaseDocument dataLinksBaseDocument;
        protected readonly ITermAddingManager termAddingManager;
        protected readonly INavigationController navigationController;
        protected readonly IObjectViewer objectViewer;
        protected readonly IUnlinkingConfirmationService unlinkingConfirmationService;

        /// <summary>
        /// Links of the object itself (not of its elements), as read by the last refresh.
        /// </summary>
        protected List<DataLinkObjectExtended> objectsWithDataLink;

        /// <summary>
        /// The grid that lists the object's links, when the panel has one.
        /// </summary>
        protected GridControl dataLinksGrid;

        protected int termObjectId;

        protected bool showSchema;

        private GridControl elementsGrid;
        private GridView elementsGridView;
        private GridColumn linkedTermsGridColumn;
        private SharedObjectTypeEnum.ObjectType elementsType;

        public DataLinksManager(BasePanelControl basePanelControl, BaseDocument dataLinksBaseDocument, ITermAddingManager termAddingManager,
            INavigationController navigationController, IObjectViewer objectViewer, IUnlinkingConfirmationService unlinkingConfirmationService)
        {
            this.basePanelControl = basePanelControl;
            this.dataLinksBaseDocument = dataLinksBaseDocument;
            this.termAddingManager = termAddingManager;
            this.navigationController = navigationController;
            this.objectViewer = objectViewer;
            this.unlinkingConfirmationService = unlinkingConfirmationService;
            dataLinksGrid = dataLinksBaseDocument?.Control as GridControl;
        }

        /// <summary>
        /// The object whose links are managed: the node open in the panel.
        /// </summary>
        protected DBTreeNode CurrentNode => basePanelControl?.CurrentNode;

        /// <summary>
        /// Remembers the grid of the object's elements (columns or parameters) and its linked terms
        /// column, so the element links can be refreshed and offered in menus.
        /// </summary>
        public void InitElementsData(GridPanelUserControl gridPanelUserControl, GridControl grid, GridView gridView,
            GridColumn linkedTermsGridColumn, SharedObjectTypeEnum.ObjectType elementsType, Control elementsControl)
        {
            elementsGrid = grid;
            elementsGridView = gridView;
            this.linkedTermsGridColumn = linkedTermsGridColumn;
            this.elementsType = elementsType;
        }

        /// <summary>
        /// The edit-links button opens the editing of the glossary links of the focused element.
        /// </summary>
        public void SetEvents(BarButtonItem editLinksBarButtonItem)
        {
            if (editLinksBarButtonItem == null)
            {
                return;
            }

            editLinksBarButtonItem.ItemClick -= EditLinksBarButtonItem_ItemClick;
            editLinksBarButtonItem.ItemClick += EditLinksBarButtonItem_ItemClick;
        }

        private void EditLinksBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ShowAddOrEditLinks(true) == DialogResult.OK)
            {
                AfterAddingOrEditingLinks();
            }
        }

        /// <summary>
        /// Opens the glossary links of the object, or of its focused element when
        /// <paramref name="useFocusedObjectId"/> is set.
        /// </summary>
        protected virtual DialogResult ShowAddOrEditLinks(bool useFocusedObjectId)
        {
            DBTreeNode node = CurrentNode;
            if (node == null)
            {
                return DialogResult.Cancel;
            }

            int? elementId = null;
            if (useFocusedObjectId && elementsGridView?.GetFocusedRow() is BaseRow focusedRow)
            {
                elementId = focusedRow.Id;
            }

            using (var form = new AddLinkToGlossaryForm())
            {
                form.SetParameters(SharedObjectTypeEnum.TypeToString(node.ObjectType), node.Id, elementId,
                    elementId == null ? null : new[] { SharedObjectTypeEnum.TypeToString(elementsType) },
                    basePanelControl.CustomFieldsSupport, basePanelControl.ContextShowSchema);
                return form.ShowDialog(basePanelControl.FindForm());
            }
        }

        /// <summary>
        /// Shows the links as they are after the user added or edited them.
        /// </summary>
        protected virtual void AfterAddingOrEditingLinks()
        {
            RefreshDataLinks(true);
            RefreshTermElementsLinks();
            objectViewer?.ObjectsLinkedToTerm();
        }

        /// <summary>
        /// The linked terms column shows which kind of object its links point to.
        /// </summary>
        public void AddToolTipDataForColumnsGrid(List<ToolTipData> parameters, GridControl grid, GridColumn nameGridColumn, GridColumn linkedTermsGridColumn)
        {
            if (parameters == null || grid == null || linkedTermsGridColumn == null)
            {
                return;
            }

            parameters.Add(new ToolTipData(grid, SharedObjectTypeEnum.ObjectType.Term, linkedTermsGridColumn.VisibleIndex));
        }

        /// <summary>
        /// Adds a "Go to" item for every object the column references (through its relations).
        /// </summary>
        public void AddGoToRelatedObjectsMenuItemsForColumns(PopupMenu popupMenu, ColumnRow column, int parentId)
        {
            var references = column?.ReferencesDataContainer?.Data?
                .Where(x => x.ObjectNode?.NodeData != null
                    && !(x.ObjectNode.NodeData.Id == parentId && SharedObjectTypeEnum.IsTableLikeObject(x.ObjectNode.NodeData.Type)))
                .ToList();
            if (references == null || references.Count == 0)
            {
                return;
            }

            bool beginGroup = true;
            foreach (var reference in references)
            {
                var nodeData = reference.ObjectNode.NodeData;
                AddMenuItem(popupMenu, "Go to " + reference.DisplayNameForPopup, beginGroup, () => navigationController?.OpenNodeByNodeData(nodeData));
                beginGroup = false;
            }
        }

        /// <summary>
        /// Adds a "Go to" item for every term linked to the column.
        /// </summary>
        public void AddGoToLinkedTermsMenuItemsForColumns(PopupMenu popupMenu, ColumnRow column)
        {
            var links = column?.LinkedTermsDataContainer?.Data?.Where(x => x.ObjectNode?.NodeData != null).ToList();
            if (links == null || links.Count == 0)
            {
                return;
            }

            bool beginGroup = true;
            foreach (var link in links)
            {
                var nodeData = link.ObjectNode.NodeData;
                AddMenuItem(popupMenu, "Go to " + link.ObjectNode.DisplayTextWithParent, beginGroup, () => navigationController?.OpenNodeByNodeData(nodeData));
                beginGroup = false;
            }
        }

        /// <summary>
        /// The menu item adds a new glossary term linked to the elements selected in the grid.
        /// </summary>
        public void SetAddNewGlossaryTermMenu(Control elementsControl, BarItemLink barItemLink, PopupMenu popupMenu, Form owner)
        {
            if (barItemLink?.Item == null)
            {
                return;
            }

            barItemLink.Item.ItemClick += (s, e) => AddNewGlossaryTermFromSelectedElements(owner);
        }

        private void AddNewGlossaryTermFromSelectedElements(Form owner)
        {
            if (termAddingManager == null || elementsGridView == null)
            {
                return;
            }

            List<object> selectedElements = elementsGridView.GetSelectedRows()
                .Where(x => x >= 0)
                .Select(x => elementsGridView.GetRow(x))
                .Where(x => x != null)
                .ToList();
            if (selectedElements.Count == 0)
            {
                return;
            }

            termAddingManager.AddNewGlossaryTerm(null, selectedElements, owner);
            RefreshDataLinks(true);
            RefreshTermElementsLinks();
        }

        /// <summary>
        /// Reads the links of the object again and shows them. Without <paramref name="force"/> the
        /// links are read only when the panel shows another object than at the last refresh.
        /// </summary>
        public void RefreshDataLinks(bool force = false)
        {
            DBTreeNode node = CurrentNode;
            if (node == null)
            {
                return;
            }

            if (!force && objectsWithDataLink != null && termObjectId == node.Id)
            {
                return;
            }

            termObjectId = node.Id;
            showSchema = basePanelControl.ContextShowSchema;
            GetDataSource();
            SetGridDataSource();
        }

        /// <summary>
        /// Reads the links of the object itself.
        /// </summary>
        protected virtual void GetDataSource()
        {
            objectsWithDataLink = GetAllLinks(termObjectId, CurrentNode.ObjectType)
                .Where(x => x.ElementId == null)
                .ToList();
        }

        protected virtual void SetGridDataSource()
        {
            if (dataLinksGrid != null)
            {
                dataLinksGrid.DataSource = objectsWithDataLink;
            }
        }

        /// <summary>
        /// Reads the links of the object's elements again and puts them into the element rows, so the
        /// linked terms column shows the current links.
        /// </summary>
        public void RefreshTermElementsLinks()
        {
            DBTreeNode node = CurrentNode;
            if (node == null || elementsGridView == null || !(elementsGrid?.DataSource is IEnumerable rows))
            {
                return;
            }

            string elementsTypeName = SharedObjectTypeEnum.TypeToString(elementsType);
            var linksByElement = GetAllLinks(node.Id, node.ObjectType)
                .Where(x => x.ElementId != null && x.TermId != null
                    && (x.ElementType == null || x.ElementType == elementsTypeName))
                .GroupBy(x => x.ElementId.Value)
                .ToDictionary(x => x.Key, x => x.ToList());

            foreach (BaseRow row in rows.OfType<BaseRow>())
            {
                if (!(row is IObjectWithLinkedTerms rowWithLinkedTerms) || rowWithLinkedTerms.LinkedTermsDataContainer == null)
                {
                    continue;
                }

                DataLinkDataContainer container = rowWithLinkedTerms.LinkedTermsDataContainer;
                linksByElement.TryGetValue(row.Id, out var links);
                container.Data = (links ?? new List<DataLinkObjectExtended>())
                    .Select(x => x.TermId.Value)
                    .Distinct()
                    .Select(termId => GetDataLinkData(termId, container, links))
                    .Where(x => x != null)
                    .ToList();
                container.SetUnchanged();
            }

            elementsGridView.RefreshData();
        }

        /// <summary>
        /// The link of the row to the term: kept as it was when the row already had it, otherwise made
        /// from the term's node in the navigation tree (which knows the term's glossary).
        /// </summary>
        private DataLinkData GetDataLinkData(int termId, DataLinkDataContainer container, List<DataLinkObjectExtended> links)
        {
            DataLinkData existing = container.Data?.FirstOrDefault(x => x.TermId == termId);
            if (existing != null)
            {
                return existing;
            }

            var termNode = navigationController?.FindObjectNode(termId, SharedObjectTypeEnum.ObjectType.Term);
            if (termNode?.TreeList?.GetDataRecordByNode(termNode) is not DBTreeNode termDBTreeNode)
            {
                return null;
            }

            DataLinkObjectExtended link = links.First(x => x.TermId == termId);
            return new DataLinkData(termId, termDBTreeNode.ContainerId, null, link.TermTitle, link.TermType, termDBTreeNode.ContainerTitle);
        }

        private static List<DataLinkObjectExtended> GetAllLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return StaticData.Commands.Select.Glossaries.GetDataLinks<DataLinkObjectExtended>(null, objectId, SharedObjectTypeEnum.TypeToString(objectType))
                ?? new List<DataLinkObjectExtended>();
        }

        private static void AddMenuItem(PopupMenu popupMenu, string caption, bool beginGroup, System.Action action)
        {
            var item = new BarButtonItem(popupMenu.Manager, caption);
            item.ItemClick += (s, e) => action();
            var link = popupMenu.ItemLinks.Add(item);
            link.BeginGroup = beginGroup;
        }
    }
}
