using System.ComponentModel;
using System.Windows.Forms;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.CustomControls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;

namespace Brivitro.App.UserControls.Columns
{
    public partial class ColumnsUserControl
    {
        /// <summary>
        /// Builds the columns grid (one grid column per shown property of a column row), its
        /// right-click menu and the layout holding the grid panel above the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.columnsBarManager = new BarManager(this.components);
            this.barDockControl13 = new BarDockControl();
            this.barDockControl14 = new BarDockControl();
            this.barDockControl15 = new BarDockControl();
            this.barDockControl16 = new BarDockControl();
            this.columnsPopupMenu = new PopupMenu(this.components);
            this.addRelationColumnsBarButtonItem = new BarButtonItem();
            this.profileColumnBarButtonItem = new BarButtonItem();
            this.previewProfilingBarButtonItem = new BarButtonItem();
            this.designTableColumnsBarButtonItem = new BarButtonItem();
            this.editLinksColumnsBarButtonItem = new BarButtonItem();
            this.addNewLinkedTermColumnsBarButtonItem = new BarButtonItem();
            this.removeColumnsColumnsBarButtonItem = new BarButtonItem();
            this.viewHistoryBarButtonItem = new BarButtonItem();
            this.addPrimaryKeyUniqueKeysBarButtonItem = new BarButtonItem();
            this.addUniqueKeyUniqueKeysBarButtonItem = new BarButtonItem();
            this.openInWebBarButtonItem = new BarButtonItem();
            this.generateAIDescriptionBarButtonItem = new BarButtonItem();
            this.createNewLookupBarButtonItem = new BarButtonItem();
            this.linkToLookupBarButtonItem = new BarButtonItem();
            this.goToLookupBarButtonItem = new BarButtonItem();
            this.previewLookupBarButtonItem = new BarButtonItem();
            this.tableToolTipController = new ToolTipController(this.components);
            this.rowDistributionSparkLineToolTipController = new ToolTipController(this.components);
            this.nonCustomizableLayoutControl = new NonCustomizableLayoutControl();
            this.columnsGridPanelUserControl = new GridPanelUserControl();
            this.tableColumnsGrid = new GridControl();
            this.tableColumnsGridView = new BulkCopyGridUserControl();
            this.iconTableColumnRepositoryItemPictureEdit = new RepositoryItemPictureEdit();
            this.keyTableColumnRepositoryItemPictureEdit = new RepositoryItemPictureEdit();
            this.columnFullNameRepositoryItemCustomTextEdit = new RepositoryItemCustomTextEdit();
            this.titleColumnRepositoryItemCustomTextEdit = new RepositoryItemCustomTextEdit();
            this.descriptionColumnRepositoryItemMemoEdit = new RepositoryItemAutoHeightMemoEdit();
            this.dataLinksRepositoryItemAutoHeightMemoEdit = new RepositoryItemAutoHeightMemoEdit();
            this.checkRepositoryItemCheckEdit = new RepositoryItemCheckEdit();
            this.defaultComputedRepositoryItemAutoHeightMemoEdit = new RepositoryItemAutoHeightMemoEdit();
            this.sourceDescriptionRepositoryItemAutoHeightMemoEdit = new RepositoryItemAutoHeightMemoEdit();
            this.aiDescriptionTableColumnsGridColumnItemMemoEdit = new RepositoryItemAutoHeightMemoEdit();
            this.repositoryItemObjectsTokenEdit = new RepositoryItemObjectsTokenEdit();
            this.referencesRepositoryItemObjectsTokenEdit = new RepositoryItemObjectsTokenEdit();
            this.Root = new LayoutControlGroup();
            this.columnsGridPanelLayoutControlItem = new LayoutControlItem();
            this.tableColumnsGridLayoutControlItem = new LayoutControlItem();

            this.iconTableColumnsGridColumn = NewColumn(nameof(iconTableColumnsGridColumn), "Icon", " ", this.iconTableColumnRepositoryItemPictureEdit, unbound: true);
            this.keyTableColumnsGridColumn = NewColumn(nameof(keyTableColumnsGridColumn), "Key", "Key", this.keyTableColumnRepositoryItemPictureEdit, unbound: true);
            this.ordinalPositionTableColumnsGridColumn = NewColumn(nameof(ordinalPositionTableColumnsGridColumn), "Position", "#", null);
            this.nameTableColumnsGridColumn = NewColumn(nameof(nameTableColumnsGridColumn), "Name", "Name", this.columnFullNameRepositoryItemCustomTextEdit);
            this.titleTableColumnsGridColumn = NewColumn(nameof(titleTableColumnsGridColumn), "Title", "Title", this.titleColumnRepositoryItemCustomTextEdit);
            this.dataTypeTableColumnsGridColumn = NewColumn(nameof(dataTypeTableColumnsGridColumn), "DataType", "Data type", null);
            this.referencesTableColumnsGridColumn = NewColumn(nameof(referencesTableColumnsGridColumn), "References", "References", this.referencesRepositoryItemObjectsTokenEdit, unbound: true);
            this.descriptionTableColumnsGridColumn = NewColumn(nameof(descriptionTableColumnsGridColumn), "Description", "Description", this.descriptionColumnRepositoryItemMemoEdit);
            this.sparklineRowDistributionColumn = NewColumn(nameof(sparklineRowDistributionColumn), "SparklineRowDistributionText", "Row distribution", null);
            this.sparklineTopValuesColumn = NewColumn(nameof(sparklineTopValuesColumn), "SparklineTopValuesText", "Top values", null);
            this.linkedTermsGridColumn = NewColumn(nameof(linkedTermsGridColumn), "LinkedTerms", "Linked terms", this.dataLinksRepositoryItemAutoHeightMemoEdit, unbound: true);
            this.nullableTableColumnsGridColumn = NewColumn(nameof(nullableTableColumnsGridColumn), "Nullable", "Nullable", this.checkRepositoryItemCheckEdit);
            this.identityTableColumnsGridColumn = NewColumn(nameof(identityTableColumnsGridColumn), "IsIdentity", "Identity / Auto increment", this.checkRepositoryItemCheckEdit);
            this.defaultComputedTableColumnsGridColumn = NewColumn(nameof(defaultComputedTableColumnsGridColumn), "DefaultComputed", "Default / Computed", this.defaultComputedRepositoryItemAutoHeightMemoEdit);
            this.createdGridColumn = NewColumn(nameof(createdGridColumn), "CreationDate", "Created", null);
            this.createdByGridColumn = NewColumn(nameof(createdByGridColumn), "CreatedBy", "Created by", null);
            this.lastUpdatedGridColumn = NewColumn(nameof(lastUpdatedGridColumn), "LastModificationDate", "Last updated", null);
            this.lastUpdatedByGridColumn = NewColumn(nameof(lastUpdatedByGridColumn), "ModifiedBy", "Last updated by", null);
            this.lookupNameGridColumn = NewColumn(nameof(lookupNameGridColumn), "LookupName", "Lookup", null);
            this.lookupValuesGridColumn = NewColumn(nameof(lookupValuesGridColumn), "LookupValues", "Lookup values", null);
            this.sourceDescriptionGridColumn = NewColumn(nameof(sourceDescriptionGridColumn), "SourceDescription", "Source description", this.sourceDescriptionRepositoryItemAutoHeightMemoEdit);
            this.aiDescriptionTableColumnsGridColumn = NewColumn(nameof(aiDescriptionTableColumnsGridColumn), "AIDescription", "AI description", this.aiDescriptionTableColumnsGridColumnItemMemoEdit);

            // Read-only facts imported from the source.
            foreach (GridColumn readOnlyColumn in new[]
                     {
                         this.iconTableColumnsGridColumn, this.keyTableColumnsGridColumn, this.ordinalPositionTableColumnsGridColumn,
                         this.nameTableColumnsGridColumn, this.dataTypeTableColumnsGridColumn, this.nullableTableColumnsGridColumn,
                         this.identityTableColumnsGridColumn, this.defaultComputedTableColumnsGridColumn, this.createdGridColumn,
                         this.createdByGridColumn, this.lastUpdatedGridColumn, this.lastUpdatedByGridColumn,
                         this.sparklineRowDistributionColumn, this.sparklineTopValuesColumn, this.sourceDescriptionGridColumn
                     })
            {
                readOnlyColumn.OptionsColumn.AllowEdit = false;
            }

            // Bar items of the grid's right-click menu.
            SetBarItem(this.addRelationColumnsBarButtonItem, "Add relationship", this.addRelationColumnsBarButtonItem_ItemClick);
            SetBarItem(this.profileColumnBarButtonItem, "Profile column", this.ProfileColumnBarButtonItemAsync_ItemClick);
            SetBarItem(this.previewProfilingBarButtonItem, "Preview profiling", this.previewProfilingBarButtonItem_ItemClick);
            SetBarItem(this.designTableColumnsBarButtonItem, "Design table", this.designTableColumnsBarButtonItem_ItemClick);
            SetBarItem(this.editLinksColumnsBarButtonItem, "Edit links", null);
            SetBarItem(this.addNewLinkedTermColumnsBarButtonItem, "Add new linked term", null);
            SetBarItem(this.removeColumnsColumnsBarButtonItem, "Remove from repository", null);
            SetBarItem(this.viewHistoryBarButtonItem, "View history", this.ViewHistoryBarButtonItem_ItemClick);
            SetBarItem(this.addPrimaryKeyUniqueKeysBarButtonItem, "Add primary key", this.addPrimaryKeyUniqueKeysBarButtonItem_ItemClick);
            SetBarItem(this.addUniqueKeyUniqueKeysBarButtonItem, "Add unique key", this.addUniqueKeyUniqueKeysBarButtonItem_ItemClick);
            SetBarItem(this.openInWebBarButtonItem, "Open in Web Catalog", this.OpenInWebBarButtonItem_ItemClick);
            SetBarItem(this.generateAIDescriptionBarButtonItem, "Generate AI description", this.GenerateAIDescriptionBarButtonItem_ItemClick);
            SetBarItem(this.createNewLookupBarButtonItem, "Create new lookup", this.createNewLookupBarButtonItem_ItemClick);
            SetBarItem(this.linkToLookupBarButtonItem, "Link to lookup", this.linkToLookupBarButtonItem_ItemClick);
            SetBarItem(this.goToLookupBarButtonItem, "Go to lookup", this.goToLookupBarButtonItem_ItemClick);
            SetBarItem(this.previewLookupBarButtonItem, "Preview lookup", this.previewLookupBarButtonItem_ItemClick);

            this.columnsBarManager.Form = this;
            this.columnsBarManager.DockControls.AddRange(new[] { this.barDockControl13, this.barDockControl14, this.barDockControl15, this.barDockControl16 });
            foreach (BarDockControl dockControl in this.columnsBarManager.DockControls)
            {
                dockControl.Manager = this.columnsBarManager;
            }

            this.columnsPopupMenu.Manager = this.columnsBarManager;
            this.columnsPopupMenu.BeforePopup += this.columnsPopupMenu_BeforePopup;

            this.tableToolTipController.GetActiveObjectInfo += this.tableToolTipController_GetActiveObjectInfo;
            this.tableToolTipController.HyperlinkClick += this.TableToolTipController_HyperlinkClick;
            this.rowDistributionSparkLineToolTipController.GetActiveObjectInfo += this.RowDistributionSparkLineToolTipController_GetActiveObjectInfo;

            // The grid and its view.
            this.tableColumnsGrid.Name = "tableColumnsGrid";
            this.tableColumnsGrid.MainView = this.tableColumnsGridView;
            this.tableColumnsGrid.ToolTipController = this.tableToolTipController;
            this.tableColumnsGrid.RepositoryItems.AddRange(new RepositoryItem[]
            {
                this.iconTableColumnRepositoryItemPictureEdit, this.keyTableColumnRepositoryItemPictureEdit,
                this.columnFullNameRepositoryItemCustomTextEdit, this.titleColumnRepositoryItemCustomTextEdit,
                this.descriptionColumnRepositoryItemMemoEdit, this.dataLinksRepositoryItemAutoHeightMemoEdit,
                this.checkRepositoryItemCheckEdit, this.defaultComputedRepositoryItemAutoHeightMemoEdit,
                this.sourceDescriptionRepositoryItemAutoHeightMemoEdit, this.aiDescriptionTableColumnsGridColumnItemMemoEdit,
                this.repositoryItemObjectsTokenEdit, this.referencesRepositoryItemObjectsTokenEdit
            });
            this.tableColumnsGridView.Columns.AddRange(new[]
            {
                this.iconTableColumnsGridColumn, this.keyTableColumnsGridColumn, this.ordinalPositionTableColumnsGridColumn,
                this.nameTableColumnsGridColumn, this.titleTableColumnsGridColumn, this.dataTypeTableColumnsGridColumn,
                this.referencesTableColumnsGridColumn, this.descriptionTableColumnsGridColumn, this.aiDescriptionTableColumnsGridColumn,
                this.sparklineRowDistributionColumn, this.sparklineTopValuesColumn, this.linkedTermsGridColumn,
                this.nullableTableColumnsGridColumn, this.identityTableColumnsGridColumn, this.defaultComputedTableColumnsGridColumn,
                this.lookupNameGridColumn, this.lookupValuesGridColumn, this.sourceDescriptionGridColumn,
                this.createdGridColumn, this.createdByGridColumn, this.lastUpdatedGridColumn, this.lastUpdatedByGridColumn
            });
            this.tableColumnsGridView.PopupMenuShowing += this.tableColumnsGridView_PopupMenuShowing;
            this.tableColumnsGridView.SelectionChanged += this.TableColumnsGridView_SelectionChanged;
            this.tableColumnsGridView.CellValueChanged += this.tableColumnsGridView_CellValueChanged;
            this.tableColumnsGridView.CellValueChanging += this.TableColumnsGridView_CellValueChanging;
            this.tableColumnsGridView.CustomColumnSort += this.tableColumnsGridView_CustomColumnSort;
            this.tableColumnsGridView.CustomUnboundColumnData += this.tableColumnsGridView_CustomUnboundColumnData;
            this.tableColumnsGridView.CustomDrawCell += this.GridView_CustomDrawCell;
            this.tableColumnsGridView.EndSorting += this.TableColumnsGridView_EndSorting;

            // The layout: the grid panel (view and custom field buttons) above the grid.
            this.columnsGridPanelUserControl.Name = "columnsGridPanelUserControl";
            this.columnsGridPanelLayoutControlItem.Name = "columnsGridPanelLayoutControlItem";
            this.columnsGridPanelLayoutControlItem.Control = this.columnsGridPanelUserControl;
            this.columnsGridPanelLayoutControlItem.TextVisible = false;
            this.tableColumnsGridLayoutControlItem.Name = "tableColumnsGridLayoutControlItem";
            this.tableColumnsGridLayoutControlItem.Control = this.tableColumnsGrid;
            this.tableColumnsGridLayoutControlItem.TextVisible = false;
            this.Root.Name = "Root";
            this.Root.GroupBordersVisible = false;
            this.Root.AddItem(this.columnsGridPanelLayoutControlItem);
            this.Root.AddItem(this.tableColumnsGridLayoutControlItem);

            this.nonCustomizableLayoutControl.Name = "nonCustomizableLayoutControl";
            this.nonCustomizableLayoutControl.Dock = DockStyle.Fill;
            this.nonCustomizableLayoutControl.Controls.Add(this.columnsGridPanelUserControl);
            this.nonCustomizableLayoutControl.Controls.Add(this.tableColumnsGrid);
            this.nonCustomizableLayoutControl.Root = this.Root;

            this.Name = "ColumnsUserControl";
            this.Controls.Add(this.nonCustomizableLayoutControl);
            this.Controls.Add(this.barDockControl13);
            this.Controls.Add(this.barDockControl14);
            this.Controls.Add(this.barDockControl15);
            this.Controls.Add(this.barDockControl16);
        }

        private static GridColumn NewColumn(string name, string fieldName, string caption, RepositoryItem columnEdit, bool unbound = false)
        {
            var column = new GridColumn
            {
                Name = name,
                FieldName = fieldName,
                Caption = caption,
                ColumnEdit = columnEdit,
                Visible = true
            };
            if (unbound)
            {
                column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            }

            return column;
        }

        private void SetBarItem(BarButtonItem item, string caption, ItemClickEventHandler itemClick)
        {
            item.Caption = caption;
            item.Manager = this.columnsBarManager;
            this.columnsBarManager.Items.Add(item);
            if (itemClick != null)
            {
                item.ItemClick += itemClick;
            }
        }
    }
}
