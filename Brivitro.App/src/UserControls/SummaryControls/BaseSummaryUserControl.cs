/*
 * Serves as the base grid control for summary lists of objects of a single type under a tree node,
 * using DevExpress grids. The constructor only stores services. A derived class supplies the grid,
 * the title label and the reload logic, then calls InitEvents and AddEvents to hook grid events.
 * Double-clicking a read-only cell opens the row's object through the navigation controller. Cell
 * edits convert displayed user names to ids for user custom fields, integer custom fields get
 * their own sort, and custom cell painting marks non-editable columns and deleted rows.
 * SetParameters binds the node and custom field support into the control and its BulkCopy. The
 * workflow status members build a colored lookup and colored filter entries from the workflows
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Data;
using Brivitro.App.Data.EventArgsDef;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Helpers.CustomFields;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.ObjectViewer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Helpers;
using Brivitro.App.Tools.Pannels;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.ConnectorsControls;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.App.Classes;
using Brivitro.App.Helpers;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Models;
using Brivitro.App.Workflows.Controls;
using Brivitro.App.UserControls.Columns;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SynchronizeStateEnum;

namespace Brivitro.App.UserControls.SummaryControls
{
    /// <summary>
    /// Most members are virtual with empty or throwing bodies, so each derived summary overrides
    /// only what its grid needs.
    /// </summary>
    public class BaseSummaryUserControl : BaseUserControl, ISummaryUserControl
    {
        protected readonly IPopupMenuButtonsProvider popupMenuButtonsProvider;
        protected readonly ITermAddingManager termAddingManager;
        protected readonly IObjectsAddingManager objectsAddingManager;
        protected readonly INavigationController navigationController;
        protected readonly INavigationDataLayerController navigationDataLayerController;
        protected readonly IMenuProgressController menuProgressController;
        protected readonly IContainerManager containerManager;
        protected readonly IObjectViewer objectViewer;
        protected readonly IHistoryInserterService historyInserterService;
        protected readonly IHistoryService historyService;
        protected readonly IWorkflowsDataController workflowsDataController;
        protected readonly IDataProfilingService dataProfilingService;
        protected readonly IDataProfilingManagerService dataProfilingManagerService;

        /// <summary>
        /// Set by LoadSavedUserColumns to whether a saved column layout was loaded. While true,
        /// SetConditionalColumnVisibility no longer forces columns visible, so the user's saved
        /// layout survives, but hiding a column still happens.
        /// </summary>
        protected bool shouldNotPerformAutomaticChangesOfColumnsVisibility = false;

        protected readonly IMetadataEditorUserControl mainControl;
        /// <summary>
        /// Returns null unless overridden. Accessors using ?. then yield null or false, while
        /// SetTooltips, InitEvents and CloseEditor dereference it directly and need a real grid.
        /// </summary>
        protected virtual BulkCopyGridUserControl GridView { get; }

        public DBTreeNode Node { get; set; }
        public ITermAddingManager TermAddingManager { get; set; }
        public ObjectType ListObjectsType { get; }
        public ObjectType? ParentNodeObjectType { get; protected set; }
        public DatabaseClass? DatabaseClass { get; protected set; }
        public IMetadataEditorUserControl MainControl => mainControl;
        public CustomFieldsSupport CustomFieldsSupport { get; protected set; }
        protected SummaryBulkCopy BulkCopy { get; set; }
        /// <summary>
        /// Reads Node without a null check, so it is only valid after SetParameters has assigned a
        /// node.
        /// </summary>
        public bool ContextShowSchema => Node.ShowSchema;
        public ProgressTypeModel ProgressType => menuProgressController.ProgressType;
        public bool ProgressIsVisible => menuProgressController.ProgressIsVisible;

        /// <summary>
        /// Throws MustBeOverriddenException carrying the getter's name unless a derived class
        /// overrides it; RefreshSummaryObjectTitle reads it.
        /// </summary>
        protected virtual DevExpress.XtraEditors.LabelControl UpperTitleLabel => throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name);
        public virtual string SummaryName => SharedObjectTypeEnum.TypeToStringForMenu(ListObjectsType);

        /// <summary>
        /// With no grid, the lifted comparison of null with 0 gives false.
        /// </summary>
        public bool AreObjectsSelected => GridView?.SelectedRowsCount > 0;

        /// <summary>
        /// Null unless overridden; it identifies the workflow column in filter popups and is the
        /// column that SetWorkflowStatusColumnVisible toggles.
        /// </summary>
        protected virtual GridColumn WorkflowStatusColumn { get; }

        /// <summary>
        /// Needed for designer
        /// </summary>
        [Obsolete("Designer only", true)]
        public BaseSummaryUserControl()
        {
        }

        /// <summary>
        /// Only stores dependencies and does no grid work. workflowsDataController defaults to
        /// null, and the workflow members below call it unguarded, so they are only usable when one
        /// is passed.
        /// </summary>
        public BaseSummaryUserControl(ObjectType listObjectsType,
            IMetadataEditorUserControl metadataEditorUserControl,
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController,
            IMenuProgressController menuProgressController,
            IObjectsAddingManager objectsAddingManager,
            ITermAddingManager termAddingManager,
            IContainerManager containerManager,
            IPopupMenuButtonsProvider popupMenuButtonsProvider,
            IObjectViewer objectViewer,
            IHistoryInserterService historyInserterService,
            IHistoryService historyService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService,
            IWorkflowsDataController workflowsDataController = null)
        {
            this.objectViewer = objectViewer;
            this.workflowsDataController = workflowsDataController;
            ListObjectsType = listObjectsType;
            mainControl = metadataEditorUserControl;

            this.popupMenuButtonsProvider = popupMenuButtonsProvider;
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.menuProgressController = menuProgressController;
            this.objectsAddingManager = objectsAddingManager;
            this.termAddingManager = termAddingManager;
            this.containerManager = containerManager;
            this.historyInserterService = historyInserterService;
            this.historyService = historyService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
        }

        /// <summary>
        /// The Where filter has already checked the Tag type, so the casts cannot yield null; the
        /// tooltip is the custom field's Description. Each of the four audit columns is looked up
        /// by name and skipped when the grid lacks it.
        /// </summary>
        protected virtual void SetTooltips()
        {
            // Add tooltips to custom field columns
            foreach (GridColumn item in GridView.Columns
                .Where(x => x.Tag is CustomFieldRowExtended))
            {
                item.ToolTip = ((item.Tag as CustomFieldRowExtended) as CustomFieldRow).Description;
            }

            GridColumn column;
            column = GridView.Columns["CreationDate"];
            if (column != null)
                MetadataToolTip.SetColumnToolTip(column, "first_imported");
            column = GridView.Columns["CreatedBy"];
            if (column != null)
                MetadataToolTip.SetColumnToolTip(column, "first_imported_by");
            column = GridView.Columns["LastModificationDate"];
            if (column != null)
                MetadataToolTip.SetColumnToolTip(column, "last_updated");
            column = GridView.Columns["ModifiedBy"];
            if (column != null)
                MetadataToolTip.SetColumnToolTip(column, "last_updated_by");
        }

        /// <summary>
        /// Each call attaches the handlers again, so calling it twice would make a double-click
        /// navigate twice.
        /// </summary>
        protected virtual void InitEvents()
        {
            GridView.GridControl.MouseDoubleClick += (s, e) => OpenObjectNodeOnDoubleClick(e);
            GridView.CellValueChanged += GridViewCellValueChanged;
            GridView.CustomColumnSort += GridViewCustomColumnSort; ;
        }


        /// <summary>
        /// Attached by AddEvents. Non-editable columns are grayed out except on selected rows of
        /// the focused view, so the selection highlight stays visible. Rows whose status parses to
        /// Deleted get the disabled text color. Progress and auto-filter-row painting are applied
        /// last.
        /// </summary>
        private void GridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            //Color for non editable columns
            if (GridColumnsHelper.ShouldColumnBeGrayOut(e.Column))
            {
                if (!GridView.IsFocusedView || !GridView.IsRowSelected(e.RowHandle))
                    e.Appearance.BackColor = SkinsManager.CurrentSkin.GridNonEditableColumnsBackColor;
            }

            //Color for deleted objects
            if (GridView.GetRow(e.RowHandle) is IStatus statusRow && SynchronizeStateEnum.DBStringToState(statusRow.Status) == SynchronizeState.Deleted)
                e.Appearance.ForeColor = SkinsManager.CurrentSkin.DisabledForeColor;

            ProgressPainter.SetEmptyProgressCellsBackground(e, menuProgressController.ProgressType, menuProgressController.ProgressIsVisible);

            CommonFunctionsPanels.AutoFilterRow(e);
        }

        /// <summary>
        /// BulkCopy is dereferenced directly, so a derived class must assign it before this runs.
        /// Tooltips are rebuilt afterward from the grid's current columns.
        /// </summary>
        public virtual void SetParameters(DBTreeNode node, CustomFieldsSupport customFieldsSupport, ObjectType? parentNodeObjectType, DatabaseClass? databaseClass)
        {
            Node = node;
            CustomFieldsSupport = customFieldsSupport;
            ParentNodeObjectType = parentNodeObjectType;
            DatabaseClass = databaseClass;
            BulkCopy.CustomFieldsSupport = CustomFieldsSupport;
            BulkCopy.DatabaseClass = databaseClass;

            SetTooltips();
        }

        /// <summary>
        /// Re-applies the stored values through the full overload. It does nothing unless Node is
        /// set, ParentNodeObjectType has a value and CustomFieldsSupport is non-null; a null
        /// DatabaseClass is passed through.
        /// </summary>
        public virtual void SetParameters()
        {
            if (Node != null)
            {
                if (ParentNodeObjectType.HasValue && CustomFieldsSupport != null)
                {
                    SetParameters(Node, CustomFieldsSupport, ParentNodeObjectType, DatabaseClass);
                }
            }
        }

        /// <summary>
        /// Navigation happens only when the focused column is read-only or not editable, so a
        /// double-click on an editable cell still edits it. RegularObjectForSummaryView is tested
        /// first because it carries its own object type; the other row kinds fall back to
        /// Node.ContainedObjectsObjectType. A row matching none of the three types is ignored.
        /// </summary>
        private void OpenObjectNodeOnDoubleClick(MouseEventArgs e)
        {
            // A negative handle means no data row is focused, for example the auto filter row.
            if (GridView?.FocusedColumn == null || GridView?.FocusedRowHandle < 0)
                return;

            var hitInfo = GridView.CalcHitInfo(e.Location);
            bool columnIsReadOnly = GridView.FocusedColumn.ReadOnly || !GridView.FocusedColumn.OptionsColumn.AllowEdit;
            // The hit test ignores double-clicks on headers, empty space or other non-row areas.
            if ((hitInfo.InRow || hitInfo.InRowCell) && columnIsReadOnly)
            {
                var selectedRow = GridView.GetFocusedRow();

                if (selectedRow is RegularObjectForSummaryView regularObjectForSummaryView)
                    navigationController.OpenObjectNode(Node.ContainerId, Node.ContainerClass, regularObjectForSummaryView.Id,
                        regularObjectForSummaryView.ObjectTypeEnum);
                else if (selectedRow is IBasicData data)
                    navigationController.OpenObjectNode(Node.ContainerId, Node.ContainerClass, data.Id, Node.ContainedObjectsObjectType);
                else if (selectedRow is IId id)
                    navigationController.OpenObjectNode(Node.ContainerId, Node.ContainerClass, id.Id, Node.ContainedObjectsObjectType);
            }
        }

        /// <summary>
        /// Empty hooks for derived summaries to override.
        /// </summary>
        public virtual void SaveColumns()
        { }
        public virtual void CloseEditor()
        {
            GridView.CloseEditor();
        }
        public virtual void ClearData()
        {
        }
        public virtual void RefreshData()
        { }
        /// <summary>
        /// Does nothing when the grid is null, so painting is hooked only once a grid exists.
        /// </summary>
        protected virtual void AddEvents()
        {
            if (GridView == null)
                return;

            GridView.CustomDrawCell += GridView_CustomDrawCell;
        }

        /// <summary>
        /// The button is shown only when a grid is given, the list type supports opening in web and
        /// at least one row is selected. With zero selected rows it is hidden.
        /// </summary>
        protected void SetOpenInWebButtonVisibility(GridView gridView)
        {
            if (gridView == null || !ObjectTypeHelper.GetUISupport(ListObjectsType).IsOpenInWebSupported)
            {
                mainControl.SetOpenInWebButtonVisibility(new BoolEventArgs(false));
                return;
            }

            int[] selectedRows = gridView.GetSelectedRows();
            if (selectedRows == null || (!selectedRows.Any()))
            {
                mainControl.SetOpenInWebButtonVisibility(new BoolEventArgs(false));
                return;
            }

            mainControl.SetOpenInWebButtonVisibility(new BoolEventArgs(true));
        }

        /// <summary>
        /// Returns null when there is no grid or the focused row does not implement IId.
        /// </summary>
        public IId GetFocusedObjectId()
        {
            return GridView?.GetFocusedRow() as IId;
        }
        public object GetFocusedObject()
        {
            return GridView?.GetFocusedRow();
        }
        /// <summary>
        /// Returns null when there is no grid or no column with that field name.
        /// </summary>
        public string GetFocusedRowColumnDisplayText(string columnFieldName)
        {
            GridColumn column = GridView?.Columns.ColumnByFieldName(columnFieldName);
            if (column == null)
                return null;

            return GridView?.GetFocusedRowCellDisplayText(column);
        }

        /// <summary>
        /// Buttons are shown only in the Insert view type and hidden in all others.
        /// </summary>
        protected BarItemVisibility GetButtonVisibilityBasedOnViewType()
        {
            return navigationController.ViewType == ViewType.Insert ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Throws unless a derived class overrides it.
        /// </summary>
        public virtual void ReloadData() { throw new MustBeOverriddenException(MethodBase.GetCurrentMethod().Name); }

        /// <summary>
        /// Only integer custom fields are sorted here. For other columns the method returns without
        /// handling the event. Any error is reported against the owning form.
        /// </summary>
        private void GridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                // Comparing with true treats an unknown field and a non-integer field alike. A
                // null CustomFieldsSupport would throw here and be reported by the catch.
                if (CustomFieldsSupport.GetField(e.Column.FieldName)?.IsIntegerType != true)
                    return;
                GridColumnsHelper.SortIntegerCF(e);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while sorting grid", "Sorting error", FindForm());
            }
        }

        private void GridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var grid = sender as GridView;
                // When the auto filter row is shown and the focused handle is negative, the edit
                // is a filter value, not row data, so nothing is converted.
                if (grid.OptionsView.ShowAutoFilterRow && grid.FocusedRowHandle < 0)
                    return; // when filtering value is not concrete, don't save values

                // Turns the display name entered in a user custom field into the stored id.
                CustomFieldsParser.ParseDisplayedNameToIdForUserCF(sender as GridView, e);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex);
            }
        }

        public void RefreshSummaryObjectTitle()
        {
            // The parent's Title falls back to its Name. The linkable container name is passed
            // only when that container differs from the parent node, so the same name is not shown
            // twice. Node.ParentNode must be non-null.
            CommonFunctionsPanels.SetSummaryObjectTitle(UpperTitleLabel, SummaryName,
                Node.ParentNode.Title ?? Node.ParentNode.Name,
                Node?.ParentLinkableContainerNode == Node.ParentNode ? null : Node?.ParentLinkableContainerNode?.Name);
        }

        /// <summary>
        /// Set visibilty for conditional columns
        /// </summary>
        protected void SetConditionalColumnVisibility(bool shouldBeVisible, GridColumn gridColumn)
        {
            // Showing a column makes it available in the customization form but makes it visible
            // only when no saved layout was loaded. Hiding always clears both flags, whatever the
            // saved layout says.
            if (shouldBeVisible)
            {
                gridColumn.OptionsColumn.ShowInCustomizationForm = true;
                if (!shouldNotPerformAutomaticChangesOfColumnsVisibility)
                {
                    gridColumn.Visible = true;
                }
            }
            else
            {
                gridColumn.Visible = gridColumn.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        protected void LoadSavedUserColumns()
        {
            // The view name is built from this control, the grid and the list type. When no layout
            // is found, custom columns are sorted and column widths best-fitted as defaults.
            shouldNotPerformAutomaticChangesOfColumnsVisibility = UserViewData.LoadColumns(UserViewData.GetViewName(this, GridView, ListObjectsType), GridView);
            if (!shouldNotPerformAutomaticChangesOfColumnsVisibility)
            {
                CustomFieldsCellsTypesSupport.SortCustomColumns(GridView);
                CommonFunctionsPanels.SetBestFitForColumns(GridView);
            }
        }

        protected void SaveOldTitleAndCustomFieldsHistory<T>(List<T> data) where T : BaseDataObjectFromDatabaseWithCustomFields, ITitle, IId
        {
            // Runs before the null checks, so the shared history dictionaries are prepared even
            // when there is nothing to record.
            CommonFunctionsPanels.SetHistoryDictionaries();
            if (data == null || GridView == null)
                return;

            // Any column whose field name contains "Field" is treated as a custom field; its
            // definition is looked up once here and reused for every object.
            var customFieldCols = GridView.Columns.Where(x => x.FieldName.Contains("Field")).ToList();
            var customFieldRowExtendedDictionary = customFieldCols.ToDictionary(x => x.FieldName, x => CustomFieldsSupport.GetField(x.FieldName));
            foreach (var objectWithModules in data)
            {
                // Snapshots each object's current custom field values, using null when a field
                // value is null, together with its title, keyed by the object's Id for later
                // history comparison.
                var oldCustomFieldDictionary = customFieldCols
                .ToDictionary(y => y.FieldName, y => BaseCustomFieldDB.GetCustomFieldWithValue(customFieldRowExtendedDictionary[y.FieldName], objectWithModules.GetField(y.FieldName)?.ToString()));

                CommonFunctionsPanels.CustomFieldsForHistory.Add(objectWithModules.Id, oldCustomFieldDictionary);
                CommonFunctionsPanels.SummaryObjectTitleHistory.Add(objectWithModules.Id, objectWithModules.Title);
            }
        }
        /// <summary>
        /// Virtual so a derived summary can supply a different lookup editor for the status column.
        /// </summary>
        protected virtual RepositoryItemLookUpEdit CreateWorkflowStatusColumnEdit()
        {
            return new WorkflowStatusRepositoryItemFactory().Create();
        }
        protected void RefreshWorkflowDataSource(RepositoryItemLookUpEdit lookupEdit)
        {
            // The workflow is chosen from the list type and database class; with no workflow, an
            // empty status list is used.
            var workflowId = workflowsDataController.GetWorkflowIdByType(
                    WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass(ListObjectsType, DatabaseClass));
            
            List<WorkflowStatusObject> categoryWorkflows = workflowId is not null? workflowsDataController.GetStatusesForWorkflow(workflowId.Value) : new();
            // Colors are deduplicated as (Color, string) pairs, so one SVG image is built per
            // distinct color, and statuses look their image up by color string.
            var colors = categoryWorkflows.Select(x => (x.CurrentColor, x.CurrentColorString)).ToHashSet();
            var images = CreateWorkflowStatusesImageCollection(colors);
            lookupEdit.DataSource = categoryWorkflows.Select(x => new WorkflowStatusForSummary(x, images[x.CurrentColorString])).ToList();
            // The drop-down shows at most seven rows. For example, 10 statuses give 7 rows and a
            // minimum popup height of 7 × 29 = 203, and 3 statuses give 87.
            lookupEdit.DropDownRows = Math.Min(7, categoryWorkflows.Count);
            const int rowHeight = 29;
            lookupEdit.PopupFormMinSize = new Size(150, lookupEdit.DropDownRows * rowHeight);
            lookupEdit.HtmlImages = images;
        }

        /// <summary>
        /// The SVG text from the controller is written into a memory stream, and the stream is
        /// rewound before parsing. Each image is stored under its color string.
        /// </summary>
        protected SvgImageCollection CreateWorkflowStatusesImageCollection(HashSet<(Color color, string colorString)> colors)
        {
            var imageCollection = new SvgImageCollection();
            foreach (var (color, colorString) in colors)
            {
                using MemoryStream stream = new MemoryStream();
                using StreamWriter writer = new(stream);
                writer.Write(workflowsDataController.GetOrAddStatusColorSvgImage(color));
                // Flushing pushes the writer's buffered text into the stream; without it,
                // SvgImage.FromStream could read an empty or partial stream.
                writer.Flush();
                // Rewinding is needed because writing leaves the position at the end.
                stream.Position = 0;
                var image = SvgImage.FromStream(stream);

                imageCollection.Add(colorString, image);
            }
            return imageCollection;
        }

        /// <summary>
        /// Acts only on the workflow status column and gives its filter list a minimum width of
        /// 200. Exceptions here are swallowed, so the popup still opens.
        /// </summary>
        protected void WorkflowStatus_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
        {
            try
            {
                if (e.Column == WorkflowStatusColumn)
                {
                    e.ComboBox.PopupFormMinSize = new Size(200, 0);
                    // Detaching before attaching keeps exactly one handler on a combo box that is
                    // shown more than once.
                    e.ComboBox.DrawItem -= ComboBox_DrawItem;
                    e.ComboBox.DrawItem += ComboBox_DrawItem;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only filter items whose text starts with "&lt;image=" are custom-drawn; all others fall
        /// back to default drawing.
        /// </summary>
        private void ComboBox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            try
            {
                if (e.Item is not FilterItem filterItem || !filterItem.Text.StartsWith("<image="))
                {
                    e.Handled = false;
                    return;
                }
                e.AllowDrawSkinBackground = true;
                // Making the text color match the background lets DefaultDraw paint the skin
                // background and selection while hiding its own text, which is redrawn below.
                e.Appearance.ForeColor = e.Appearance.BackColor;
                e.DefaultDraw();
                const int imageTagLength = 15;
                // Skips the leading image tag, taken as 15 characters, leaving the status name.
                string statusName = filterItem.Text[imageTagLength..];


                // An int value is a status id. A ColumnFilterInfo has its Value cast to int as an
                // id. Anything else uses the background color, so the dot is invisible.
                Color color = filterItem.Value switch
                {
                    int val => workflowsDataController.GetStatus(val).CurrentColor,
                    ColumnFilterInfo filter => workflowsDataController.GetStatusColor((int)filter.Value),
                    _ => e.Appearance.BackColor
                };

                int size = 12; // default 16, but svg image has 4px padding
                // Centers the dot vertically; for example, a 24-pixel-high item gives y = (24 −
                // 12) / 2 = 6. A corner radius of half the size makes the square a circle.
                int y = (e.Bounds.Height - size) / 2;

                e.Cache.FillRoundedRectangle(color, new Rectangle(e.Bounds.X + 8, e.Bounds.Y + y, size, size), new(size / 2));
                const int location = 24;
                const int topOffset = 6;
                // The name starts 24 pixels in, past the dot drawn at 8 to 20, and 6 pixels down
                // from the item top.
                e.Cache.DrawString(statusName, e.Appearance.Font, e.Cache.GetSolidBrush(SkinsManager.CurrentSkin.ControlForeColor),
                    new Rectangle(e.Bounds.X + location, e.Bounds.Y + topOffset, e.Bounds.Width - location, e.Bounds.Height - topOffset));
                // Marking the item handled stops the default drawing from painting over the custom
                // output. On any exception it is left unhandled so the default drawing still runs.
                e.Handled = true;
            }
            catch (Exception)
            {
                e.Handled = false;
            }
        }

        protected void SetWorkflowStatusColumnVisible(bool visible)
        {
            // Goes through SetConditionalColumnVisibility, so showing the column respects a loaded
            // user layout.
            SetConditionalColumnVisibility(visible, WorkflowStatusColumn);
        }
    }
}
