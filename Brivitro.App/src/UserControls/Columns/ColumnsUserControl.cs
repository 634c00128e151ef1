/*
 * Shows the columns of the selected object in an editable grid, and wires that grid to services
 * for adding, deleting, history, lookups, AI descriptions, data links and data profiling. The
 * constructor builds the designer components, stores the injected services, creates the drag-drop
 * manager and attaches the Excel-style filter popup handlers. The owner then supplies a data links
 * manager through InitDataLinksManager, SetDragDropManager and AddEvents. InitColumnsVisibility
 * decides which optional grid columns appear, based on licence functionality, the object type,
 * lookup assignments and profiling data. The filter handlers give the references column a custom
 * value list, and only that column.
 */
using Autofac;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSpellChecker;
using Brivitro.App.AIEngines.Services;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Configuration;
using Brivitro.App.DataProfiling;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Enums;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Forms.Tools.Tooltips;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.History.Services;
using Brivitro.App.Licences;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree;
using static Brivitro.App.Onboarding.OnboardingSupport;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.PanelControls.TableUserControlHelpers;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.CustomControls;
using Brivitro.DataProcessing;
using Brivitro.Helpers.Validation;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using AutoMapper;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.App.UserControls.Columns
{
    public partial class ColumnsUserControl : BasePanelChildWithGridWithLinkedTerms, IWebShareableObjectControl, IWebShareableTabControl
	{
		private List<ColumnProfiledDataObject> profiledColumns = new List<ColumnProfiledDataObject>();
		/// <summary>
		/// Top-value profiling results; SetProfilingSparklinesColumnsVisibility shows the
		/// top-values sparkline column only when this list holds at least one entry.
		/// </summary>
		private List<ColumnValuesDataObject> listOfDataProfilingTopValues = new List<ColumnValuesDataObject>();
		private readonly Dictionary<int, Dictionary<string, string>> customFieldsColumnForHistory = new Dictionary<int, Dictionary<string, string>>();
		private readonly Dictionary<int, Model.Data.History.ObjectWithTitleAndDescription> titleAndDescriptionColumnsForHistory = new Dictionary<int, Model.Data.History.ObjectWithTitleAndDescription>();
		private readonly Dictionary<string, int> modifiedRowsForOnboarding = new Dictionary<string, int>();
		private readonly Dictionary<string, (GridColumn column, OnboardingMessages columnTipElement)> modifiedColumnsForOnboarding = new Dictionary<string, (GridColumn column, OnboardingMessages columnTipElement)>();
        private readonly IObjectsAddingManager objectsAddingManager;
        private readonly IObjectsDeletingManager objectsDeletingManager;
        private readonly ILookupsService lookupsService;
        private readonly IMapper mapper;
        private readonly IGenerateAiDescriptionService generateAiDescriptionService;
        private readonly IPortalOpener openInWebOpenObject;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IHistoryService historyService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IColumnValuesService columnValuesService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private DataLinksManager dataLinksManager;
		private GridHitInfo clickHitInfo;
		/// <summary>
		/// Created once in the constructor and attached to the grid there; SetDragDropManager later
		/// gives it the selected tree node and the data links manager.
		/// </summary>
		private readonly ColumnsDragDropManager elementsDragDropManager;

		private System.ComponentModel.IContainer components;
		private PopupMenu columnsPopupMenu;
		private BarButtonItem addRelationColumnsBarButtonItem;
		private BarButtonItem profileColumnBarButtonItem;
		private BarButtonItem designTableColumnsBarButtonItem;
		private BarButtonItem editLinksColumnsBarButtonItem;
		private BarButtonItem addNewLinkedTermColumnsBarButtonItem;
		private BarButtonItem removeColumnsColumnsBarButtonItem;
		private BarButtonItem viewHistoryBarButtonItem;
		private BarButtonItem addPrimaryKeyUniqueKeysBarButtonItem;
		private BarButtonItem addUniqueKeyUniqueKeysBarButtonItem;
		private BarManager columnsBarManager;
		private BarDockControl barDockControl13;
		private BarDockControl barDockControl14;
		private BarDockControl barDockControl15;
		private BarDockControl barDockControl16;
		private ToolTipController tableToolTipController;
		private ToolTipController rowDistributionSparkLineToolTipController;
		private BarButtonItem openInWebBarButtonItem;
		private BarButtonItem createNewLookupBarButtonItem;
		private BarButtonItem linkToLookupBarButtonItem;
		private BarButtonItem goToLookupBarButtonItem;
		private BarButtonItem previewLookupBarButtonItem;
		private NonCustomizableLayoutControl nonCustomizableLayoutControl;
		private GridPanelUserControl columnsGridPanelUserControl;
		private GridControl tableColumnsGrid;
		private BulkCopyGridUserControl tableColumnsGridView;
		private GridColumn iconTableColumnsGridColumn;
		private RepositoryItemPictureEdit iconTableColumnRepositoryItemPictureEdit;
		private GridColumn keyTableColumnsGridColumn;
		private RepositoryItemPictureEdit keyTableColumnRepositoryItemPictureEdit;
		private GridColumn ordinalPositionTableColumnsGridColumn;
		private GridColumn nameTableColumnsGridColumn;
		private RepositoryItemCustomTextEdit columnFullNameRepositoryItemCustomTextEdit;
		private GridColumn titleTableColumnsGridColumn;
		private RepositoryItemCustomTextEdit titleColumnRepositoryItemCustomTextEdit;
		private GridColumn dataTypeTableColumnsGridColumn;
		private GridColumn referencesTableColumnsGridColumn;
		private GridColumn descriptionTableColumnsGridColumn;
		private RepositoryItemAutoHeightMemoEdit descriptionColumnRepositoryItemMemoEdit;
		private GridColumn sparklineRowDistributionColumn;
		private GridColumn sparklineTopValuesColumn;
		private GridColumn linkedTermsGridColumn;
		private RepositoryItemAutoHeightMemoEdit dataLinksRepositoryItemAutoHeightMemoEdit;
		private GridColumn nullableTableColumnsGridColumn;
		private RepositoryItemCheckEdit checkRepositoryItemCheckEdit;
		private GridColumn identityTableColumnsGridColumn;
		private GridColumn defaultComputedTableColumnsGridColumn;
		private RepositoryItemAutoHeightMemoEdit defaultComputedRepositoryItemAutoHeightMemoEdit;
		private GridColumn createdGridColumn;
		private GridColumn createdByGridColumn;
		private GridColumn lastUpdatedGridColumn;
		private GridColumn lastUpdatedByGridColumn;
		private GridColumn lookupNameGridColumn;
		private GridColumn lookupValuesGridColumn;
		private LayoutControlGroup Root;
		private LayoutControlItem tableColumnsGridLayoutControlItem;
		private LayoutControlItem columnsGridPanelLayoutControlItem;
		private BarButtonItem previewProfilingBarButtonItem;
		private RepositoryItemObjectsTokenEdit repositoryItemObjectsTokenEdit;
		private RepositoryItemObjectsTokenEdit referencesRepositoryItemObjectsTokenEdit;
		private GridColumn sourceDescriptionGridColumn;
		private RepositoryItemAutoHeightMemoEdit sourceDescriptionRepositoryItemAutoHeightMemoEdit;
		private GridColumn aiDescriptionTableColumnsGridColumn;
		private RepositoryItemAutoHeightMemoEdit aiDescriptionTableColumnsGridColumnItemMemoEdit;
		private BarButtonItem generateAIDescriptionBarButtonItem;

		/// <summary>
		/// Null when the grid has no data source or its source is not a
		/// BindingList&lt;ColumnRow&gt;, so callers must handle null.
		/// </summary>
		public BindingList<ColumnRow> TableColumns => GridControl?.DataSource as BindingList<ColumnRow>;

		public override GridView GridView => tableColumnsGridView;
        public override GridControl GridControl => tableColumnsGrid;
		/// <summary>
		/// Null when the parent control does not implement IColumnParent.
		/// </summary>
		private IColumnParent ColumnsParentControl => parentControl as IColumnParent;
		public BarButtonItem AddRelationBarButton => addRelationColumnsBarButtonItem;
		public ObjectType GridObjectType => ObjectType.Column;
		/// <summary>
		/// Looks up the web catalog folder of the Column object type in the shared object type
		/// table.
		/// </summary>
		public string TabNameInWeb => ObjectTypesStrategy.ObjectTypes[GridObjectType].WebCatalogFolder;
		protected override GridColumn LinkedTermsColumn => linkedTermsGridColumn;

        public ColumnsUserControl(
            IObjectsAddingManager objectsAddingManager,
            IObjectsDeletingManager objectsDeletingManager,
            ILookupsService lookupsService,
            IMapper mapper,
            IGenerateAiDescriptionService generateAiDescriptionService,
            IPortalOpener openInWebOpenObject,
            IHistoryInserterService historyInserterService,
            IHistoryService historyService,
            IDataProfilingService dataProfilingService,
            IColumnValuesService columnValuesService,
            IDataProfilingManagerService dataProfilingManagerService)
		{
			// Must run first, because every later step uses grid columns and editors that it
			// creates.
			InitializeComponent();
			SetupLinkedTermsColumn();
            this.objectsAddingManager = objectsAddingManager;
            this.objectsDeletingManager = objectsDeletingManager;
			// Custom sort mode makes the grid sort this column through its custom sort event
			// rather than by value.
			nameTableColumnsGridColumn.SortMode = ColumnSortMode.Custom;
            this.lookupsService = lookupsService;
            this.mapper = mapper;
            this.generateAiDescriptionService = generateAiDescriptionService;
            this.openInWebOpenObject = openInWebOpenObject;
            this.historyInserterService = historyInserterService;
            this.historyService = historyService;
            this.dataProfilingService = dataProfilingService;
            this.columnValuesService = columnValuesService;
            this.dataProfilingManagerService = dataProfilingManagerService;

			LengthValidation.SetTitleOrNameLengthLimit(titleColumnRepositoryItemCustomTextEdit);
			// The drag-drop manager gets the same lookup, profiling and mapper services as this
			// control.
			elementsDragDropManager = new ColumnsDragDropManager(this, this.lookupsService, this.dataProfilingService, this.dataProfilingManagerService, this.mapper);
			elementsDragDropManager.AddEvents(GridControl);

			// Onboarding tips wait for the first paint, so the grid is visible when they appear.
			AfterFirstPaint += (s, e) =>
			{
				ShowOnboardingAfterOpeningColumnsTab();
			};

			SetBarItemsToolTip();

			// Sets each column's Name to its field identifier, so these three names are fixed in
			// code.
			nameTableColumnsGridColumn.Name = nameof(nameTableColumnsGridColumn);
			linkedTermsGridColumn.Name = nameof(linkedTermsGridColumn);
			referencesTableColumnsGridColumn.Name = nameof(referencesTableColumnsGridColumn);

			// Four handlers customise the Excel-style filter popup; the data, query and parse
			// handlers act on the references column only.
			this.GridView.FilterPopupExcelData += TableColumnsGridView_FilterPopupExcelData;
			this.GridView.FilterPopupExcelQueryFilterCriteria += TableColumnsGridView_FilterPopupExcelQueryFilterCriteria;
			this.GridView.FilterPopupExcelParseFilterCriteria += TableColumnsGridView_FilterPopupExcelParseFilterCriteria;
            this.GridView.ShowFilterPopupExcel += TableColumnsGridView_ShowFilterPopupExcel;
		}

		private void TableColumnsGridView_ShowFilterPopupExcel(object a, FilterPopupExcelEventArgs e)
		{
			// Hides the Filters tab, which leaves only the value list in the popup.
			e.ShowFiltersTab = false;
		}

		private void TableColumnsGridView_FilterPopupExcelParseFilterCriteria(object a, FilterPopupExcelParseFilterCriteriaEventArgs e)
		{
			if (e.Column != referencesTableColumnsGridColumn)
				return;

			// Turns the column's current filter criteria back into checked values, so reopening
			// the popup shows the earlier selection.
			ExcelPopupHelper.ReverseFilterCriteriaToOperandValues(e);
		}

		private void TableColumnsGridView_FilterPopupExcelQueryFilterCriteria(object a, FilterPopupExcelQueryFilterCriteriaEventArgs e)
		{
			if (e.Column != referencesTableColumnsGridColumn)
				return;

			// Builds the criteria from the checked values against the
			// ReferencesTypesIdsWithBracesString row property, not the displayed token text.
			ExcelPopupHelper.PrepareFilterCriteriaFromValues(e, "ReferencesTypesIdsWithBracesString");
		}

		private void TableColumnsGridView_FilterPopupExcelData(object a, FilterPopupExcelDataEventArgs e)
		{
			if (e.Column != referencesTableColumnsGridColumn)
				return;

			e.HtmlImages = IconsSupport.HtmlImages;
			// Removes the grid's default values for this column, which are replaced below by one
			// entry per referenced object.
			e.ClearData();
			
			// Gathers references from every row, drops items that do not implement
			// IObjectForExcelPopup and groups them by IdWithBraces; for example, if three columns
			// reference the same object, the popup shows it once, labelled with the first item's
			// text.
			foreach (var referencesGroup in TableColumns
					.SelectMany(x => x.ReferencesDataContainer.Data)
					.OfType<IObjectForExcelPopup>()
					.GroupBy(x => x.IdWithBraces))
			{
				e.AddData(referencesGroup.Key, referencesGroup.First().GetTextForExcelFilterItem(), true);
			}
		}

		private void SetBarItemsToolTip()
		{
			// Gives the three lookup buttons empty SuperToolTip containers to fill.
			goToLookupBarButtonItem.SuperTip = new SuperToolTip();
			previewLookupBarButtonItem.SuperTip = new SuperToolTip();
			createNewLookupBarButtonItem.SuperTip = new SuperToolTip();
		}

		internal void InitDataLinksManager(DataLinksManager dataLinksManager)
		{
			this.dataLinksManager = dataLinksManager;
			// Passes the grid, its view, the linked terms column and this control to the manager,
			// and lets the edit links button open the manager's editor.
			this.dataLinksManager.InitElementsData(columnsGridPanelUserControl, tableColumnsGrid,
				tableColumnsGridView, linkedTermsGridColumn, ObjectType.Column, this);
			this.dataLinksManager.SetEvents(editLinksColumnsBarButtonItem);
		}

		public void AddColumnToFilterMapping()
		{
			// Filtering on the name column matches against each row's FullName value.
			tableColumnsGridView.AddColumnToFilterMapping(nameTableColumnsGridColumn, "FullName");
		}

		internal void SetDragDropManager(DBTreeNode selectedNode, DataLinksManager dataLinksManager)
		{
			elementsDragDropManager.SetObject(selectedNode, dataLinksManager);
		}

		public override void InitAutoFilterRowIcon()
		{
			// Puts a blank image in the auto filter row for the icon column and the
			// UniqueConstraintIcon field, so that row shows no icon.
			tableColumnsGridView.SetRowCellValue(GridControl.AutoFilterRowHandle, nameof(iconTableColumnsGridColumn), Brivitro.Resources.Resources.blank_16);
			tableColumnsGridView.SetRowCellValue(GridControl.AutoFilterRowHandle, "UniqueConstraintIcon", Brivitro.Resources.Resources.blank_16);
		}

		internal void AddEvents(DataLinksManager dataLinksManager)
		{
			// Registers deletion of Column objects through this view and the remove button; the
			// manager reports the removed rows through DeletedRows.
			objectsDeletingManager.AddEventsForDeleting(ObjectType.Column, GridView, parentDocument, Edit, removeColumnsColumnsBarButtonItem,
				true, DeletedRows);

			// Tooltip targets are found by the icon and key columns' VisibleIndex, read once when
			// AddEvents runs.
			List<ToolTipData> parameters = new List<ToolTipData>()
				{
					new ToolTipData(tableColumnsGrid, ObjectType.Column, iconTableColumnsGridColumn.VisibleIndex),
					new ToolTipData(tableColumnsGrid, ObjectType.Key, keyTableColumnsGridColumn.VisibleIndex),
				};
		    dataLinksManager.AddToolTipDataForColumnsGrid(parameters, tableColumnsGrid, nameTableColumnsGridColumn, linkedTermsGridColumn);
			CommonFunctionsPanels.AddEventsForToolTips(tableToolTipController, parameters);

            tableColumnsGridView.FocusedRowChanged += (s, e) =>
            {
                // Each change of the focused row asks the parent to refresh its column buttons; a
                // parent that does not implement IColumnParent makes this call fail.
                ColumnsParentControl.ColumnsButtonsVisibleChanged();
            };

			CommonFunctionsPanels.AddEventForAutoFilterRow(tableColumnsGridView);
		}

		public override void InitializePanel()
		{
			columnsGridPanelUserControl.Initialize("Columns", false, null, IsInitialLoad);
			// Custom field edits started from the grid panel are handled by the parent control.
			columnsGridPanelUserControl.CustomFields += parentControl.EditCustomFieldsFromGridPanel;
			// After the default view is restored, visibility is worked out again with automatic
			// repositioning re-enabled.
			columnsGridPanelUserControl.BeforeEndUpdateSettingDefaultView += () => InitColumnsVisibility(true);
		}
		
		/// <summary>
		/// The order matters: the AI description column's visibility is set before the sparklines,
		/// because sparkline placement reads its VisibleIndex. When restoreDefaultView is true, the
		/// manual-layout flag is cleared, so lookup and sparkline columns can be repositioned.
		/// </summary>
		public void InitColumnsVisibility(bool restoreDefaultView = false)
		{
			if (restoreDefaultView)
			{
				ShouldNotPerformAutomaticChangesOfColumnsVisibility = false;
			}
			
			SetIsNotStructureGrid();
			SetHasRelationsGridVisibility();
			SetHasGlossaryFunctionalityGridVisibility();
			SetTableAndViewAIDescriptionColumnVisibility();
			SetLookupsColumnsVisibility();
			SetProfilingSparklinesColumnsVisibility();
		}

		private void SetHasGlossaryFunctionalityGridVisibility()
		{
			// The linked terms column appears only when the licence includes the Glossary
			// functionality.
			bool showProperty = Functionalities.HasFunctionality(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.Glossary);
			SetGridColumnsVisibility(showProperty, linkedTermsGridColumn);
		}

		private void SetIsNotStructureGrid()
		{
			// Structure columns hide the default/computed and identity columns; every other object
			// type shows them.
			bool showProperty = ObjectType != ObjectType.StructureColumn;
			SetGridColumnsVisibility(showProperty, defaultComputedTableColumnsGridColumn, identityTableColumnsGridColumn);
		}

		private void SetHasRelationsGridVisibility()
		{
			// The references and key columns follow the relations support of the current object
			// type.
			bool showProperty = ObjectTypeHelper.GetSupport(ObjectType).HasRelations;
			SetGridColumnsVisibility(showProperty, referencesTableColumnsGridColumn, keyTableColumnsGridColumn);
		}
		
		/// <summary>
		/// When descriptionAIVisibleAlways is true, the column is shown first, but for types other
		/// than Table and View the last step hides it again, so the flag lasts only for tables and
		/// views. For those two types the column is added to the customization form and its
		/// visibility is otherwise left as is.
		/// </summary>
		public void SetTableAndViewAIDescriptionColumnVisibility(bool descriptionAIVisibleAlways = false)
		{
			if (descriptionAIVisibleAlways)
			{
				SetGridColumnsVisibility(true, aiDescriptionTableColumnsGridColumn);
			}
			
			if (ObjectType == ObjectType.Table || ObjectType == ObjectType.View)
			{
				aiDescriptionTableColumnsGridColumn.OptionsColumn.ShowInCustomizationForm = true;
				return;
			}
			
			SetGridColumnsVisibility(false, aiDescriptionTableColumnsGridColumn);
		}

		public void SetLookupsColumnsVisibility()
		{
			// Without a lookups licence, both lookup columns are hidden.
			if (!LookupsHelper.HasLicense)
			{
				SetGridColumnsVisibility(false, lookupNameGridColumn, lookupValuesGridColumn);
				return;
			}

			// When no row has a lookup, or there are no rows, the columns stay hidden but the user
			// can still add them from the customization form.
			if (TableColumns is null || !TableColumns.Any(x => x.LookupId.HasValue))
			{
				SetGridColumnsVisibility(false, lookupNameGridColumn, lookupValuesGridColumn);
				lookupNameGridColumn.OptionsColumn.ShowInCustomizationForm =
					lookupValuesGridColumn.OptionsColumn.ShowInCustomizationForm = true;
			}
			else
			{
				SetGridColumnsVisibility(true, lookupNameGridColumn, lookupValuesGridColumn);

				if (!ShouldNotPerformAutomaticChangesOfColumnsVisibility)
				{
					// Putting the name column at the values column's index moves the values column
					// one place right; for example, values at 7 leaves name at 7 and values at 8.
					lookupNameGridColumn.VisibleIndex = lookupValuesGridColumn.VisibleIndex;
				}
			}
		}

		private void SetProfilingSparklinesColumnsVisibility()
		{
			// Sparklines appear only for object types that can be profiled, and only while data
			// profiling is not disabled.
			bool show = ObjectTypeHelper.GetProfilingSupport(ObjectType).CanBeProfiled && !dataProfilingManagerService.DataProfilingIsDisabled;
			SetGridColumnsVisibility(show, sparklineRowDistributionColumn, sparklineTopValuesColumn);

			// Placement is skipped when sparklines are hidden or the user has arranged the columns
			// manually.
			if (!show || ShouldNotPerformAutomaticChangesOfColumnsVisibility)
			{
				return;
			}
			
			// The row distribution sparkline goes right after the AI description column; if that
			// column is hidden, its VisibleIndex is -1, so the sparkline goes to index 0.
			if (ShouldShowRowDistributionValuesColumn())
			{
				sparklineRowDistributionColumn.VisibleIndex = aiDescriptionTableColumnsGridColumn.VisibleIndex + 1;
			}
			else
			{
				sparklineRowDistributionColumn.Visible = false;
			}

			//Usually top values column is placed right after Row Distribution
			if (listOfDataProfilingTopValues?.Count > 0)
			{
				// A VisibleIndex of -1 means the row distribution column was hidden above, so top
				// values take its place after the AI description column.
				if (sparklineRowDistributionColumn.VisibleIndex == -1)
				{
					sparklineTopValuesColumn.VisibleIndex = aiDescriptionTableColumnsGridColumn.VisibleIndex + 1;
				}
				else
				{
					sparklineTopValuesColumn.VisibleIndex = sparklineRowDistributionColumn.VisibleIndex + 1;
				}
			}
			else
			{
				// With no top-values data, the top-values column stays hidden even though
				// profiling is available.
				sparklineTopValuesColumn.Visible = false;
			}

		}
	}
}
