/*
 * Adds two editable grid columns to a summary grid that show and change the business and data
 * domains and areas linked to each row's object. AddLinkedDomainsColumns builds the columns and
 * their token editors. ReloadDomainsColumns fills the editors' choice lists from the navigation
 * layer's domain and area menu objects. ProcessDomainsColumn answers the grid's unbound cell reads
 * and writes. A write is compared with the links already stored, the differences go to the area
 * and domain linking services, the shared unit of work is saved, and navigation is refreshed.
 * AddLinkedDomainsColumns must run before ReloadDomainsColumns, which uses the column and editor
 * fields it assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brivitro.App.Areas.Services;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Domains;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.OtherObjects;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using Brivitro.App.DataProfiling.Services;
using Color = System.Drawing.Color;

namespace Brivitro.App.UserControls.SummaryControls
{
    public class DomainLinkableSummaryUserControl : BaseSummaryUserControl
    {
        /// <summary>
        /// Snake-case form of the business column field name, used when the grid is bulk copied.
        /// </summary>
        public static string BusinessDomainsColumnFieldNameForBulkCopy => BUSINESS_DOMAINS_COLUMN_FIELDNAME.ToSnakeCase();
        public const string BUSINESS_DOMAINS_COLUMN_FIELDNAME = "BusinessDomainsAndAreas";
        public static string DataDomainsColumnFieldNameForBulkCopy => DATA_DOMAINS_COLUMN_FIELDNAME.ToSnakeCase();
        public const string DATA_DOMAINS_COLUMN_FIELDNAME = "DataDomainsAndAreas";
        /// <summary>
        /// Field names for Excel export columns; ProcessDomainsColumn gives these comma-joined
        /// display text instead of a node list, and their cells are never saved back.
        /// </summary>
        public static string BusinessDomainsColumnFieldNameForExcelExport => "BusinessDomainsAndAreasEXCEL";
        public static string DataDomainsColumnFieldNameForExcelExport => "DataDomainsAndAreasEXCEL";

        /// <summary>
        /// Used only when a cell edit is saved, to add and remove the object's links.
        /// </summary>
        private readonly IAreaLinkingService areaLinkingService;
        private readonly IDomainLinkingService domainLinkingService;

        /// <summary>
        /// Assigned by AddLinkedDomainsColumns and null until it runs.
        /// </summary>
        protected RepositoryItemObjectsTokenEdit businessDomainRepositoryEdit;
        protected RepositoryItemObjectsTokenEdit dataDomainRepositoryEdit;
        protected GridColumn businessDomainColumn;
        protected GridColumn dataDomainColumn;

        /// <summary>
        /// Passing true to Obsolete turns any call from code into a compile error, so only the
        /// designer can use this constructor.
        /// </summary>
        [Obsolete("Designer only", true)]
        public DomainLinkableSummaryUserControl()
        {
        }

        public DomainLinkableSummaryUserControl(ObjectType listObjectsType,
            IMetadataEditorUserControl metadataEditorUserControl,
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController,
            IMenuProgressController menuProgressController,
            IObjectsAddingManager objectsAddingManager,
            MetadataEditorUserControlFeatures.ITermAddingManager termAddingManager,
            IContainerManager containerManager,
            IPopupMenuButtonsProvider popupMenuButtonsProvider,
            IObjectViewer objectViewer,
            IAreaLinkingService areaLinkingService,
            IDomainLinkingService domainLinkingService,
            History.Services.IHistoryInserterService historyInserterService,
            History.Services.IHistoryService historyService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService,
            Workflows.Controllers.IWorkflowsDataController workflowsDataController = null) :
            base(listObjectsType, metadataEditorUserControl, navigationController, navigationDataLayerController, menuProgressController, objectsAddingManager, termAddingManager, containerManager, popupMenuButtonsProvider, objectViewer, historyInserterService, historyService, dataProfilingService, dataProfilingManagerService, workflowsDataController)
        {
            this.areaLinkingService = areaLinkingService;
            this.domainLinkingService = domainLinkingService;
        }

        protected void ReloadDomainsColumns()
        {
            // Editing business domains depends on the license, and the tooltip tells the user why
            // the column is locked; the data column gets no such check here.
            businessDomainColumn.OptionsColumn.AllowEdit = DomainsHelper.HasLicense;
            businessDomainColumn.ToolTip = !DomainsHelper.HasLicense
                ? "You do not have a license for business domains."
                : null;

            var domainNodes = navigationDataLayerController.GetDomainMenuObjects().Values;
            var areaNodes = navigationDataLayerController.GetAreaMenuObjects().Values;

            // Type strings are matched exactly, so a node whose Type is neither "BUSINESS" nor
            // "DATA" appears in neither list.
            var businessDomains = domainNodes.Where(x => x.Type == "BUSINESS").Select(x => x.ObjectNode).ToList();
            var businessAreas = areaNodes.Where(x => x.Type == "BUSINESS").Select(x => x.ObjectNode).ToList();
            var dataDomains = domainNodes.Where(x => x.Type == "DATA").Select(x => x.ObjectNode).ToList();
            var dataAreas = areaNodes.Where(x => x.Type == "DATA").Select(x => x.ObjectNode).ToList();

            // Domains come before areas in each list, and every reload replaces the data source
            // with a new BindingList.
            businessDomainRepositoryEdit.DataSource = new BindingList<NodeForHyperLinkEdit>(businessDomains.Concat(businessAreas).ToList());
            dataDomainRepositoryEdit.DataSource = new BindingList<NodeForHyperLinkEdit>(dataDomains.Concat(dataAreas).ToList());
            
            dataDomainRepositoryEdit.CustomDropDownControl = RepositoryItemObjectsTokenEdit.DataDomainsAndAreasDropDownControlForObjectsTokenEdit;
            businessDomainRepositoryEdit.CustomDropDownControl = RepositoryItemObjectsTokenEdit.BusinessDomainsAndAreasDropDownControlForObjectsTokenEdit;
        }

        /// <summary>
        /// Code required to draw business domains and data domains with links and ability to edit.
        /// </summary>
        protected void AddLinkedDomainsColumns()
        {
            // The deconstructed locals share the fields' names, so the fields are set explicitly
            // through this.
            var (businessDomainColumn, businessDomainRepositoryEdit) =
                CreateDomainColumn("Business Domains and Areas", BUSINESS_DOMAINS_COLUMN_FIELDNAME, "businessAreasAndDomainsGridColumn");
            this.businessDomainRepositoryEdit = businessDomainRepositoryEdit;
            this.businessDomainColumn = businessDomainColumn;
            // Registers the column for custom clipboard handling, so copying and pasting it is
            // handled separately from plain cell text.
            BulkCopy.DeclareColumnForCustomClipboard(this.businessDomainColumn);

            GridView.Columns.Add(businessDomainColumn);
            // The editor is also added to the grid control's repository items, next to being the
            // column's ColumnEdit.
            GridView.GridControl.RepositoryItems.Add(businessDomainRepositoryEdit);

            var (dataDomainColumn, dataDomainRepositoryEdit) =
                CreateDomainColumn("Data Domains and Areas", DATA_DOMAINS_COLUMN_FIELDNAME, "dataAreasAndDomainsGridColumn");
            this.dataDomainRepositoryEdit = dataDomainRepositoryEdit;
            this.dataDomainColumn = dataDomainColumn;
            BulkCopy.DeclareColumnForCustomClipboard(this.dataDomainColumn);

            GridView.Columns.Add(dataDomainColumn);
            GridView.GridControl.RepositoryItems.Add(dataDomainRepositoryEdit);
        }

        private (GridColumn, RepositoryItemObjectsTokenEdit) CreateDomainColumn(string caption, string fieldName, string columnName)
        {
            RepositoryItemObjectsTokenEdit repositoryItem = CreateRepositoryItemForDomainColumn();
            // The column is unbound and typed as object, so its values come only from the
            // CustomColumnData path. Sorting is allowed but filtering is turned off.
            return (new GridColumn
            {
                Caption = caption,
                ColumnEdit = repositoryItem,
                UnboundDataType = typeof(object),
                FieldName = fieldName,
                Name = columnName,
                Visible = true,
                Width = 200,
                OptionsColumn = {AllowSort = DefaultBoolean.True},
                OptionsFilter = {AllowFilter = false, AllowAutoFilter = false}
            }, repositoryItem);
        }

        private RepositoryItemObjectsTokenEdit CreateRepositoryItemForDomainColumn()
        {
            RepositoryItemObjectsTokenEdit repositoryItem = new RepositoryItemObjectsTokenEdit()
                {Name = "repositoryItemObjectsTokenEdit"};
            // Only NodeData payloads open a node. If navigationController is null, the click does
            // nothing. Errors are shown through the general handler, tied to the form that holds
            // this control.
            repositoryItem.HyperlinkClicked += (e) =>
            {
                try
                {
                    if (e is NodeData node)
                    {
                        navigationController?.OpenNodeByNodeData(node);
                    }
                }
                catch (Exception exception)
                {
                    GeneralExceptionHandling.Handle(exception, this.FindForm());
                }
            };
            return repositoryItem;
        }

        /// <summary>
        /// Method processes and draws column for domain/area cell in both business and data columns.
        /// Returns true, if the column was processed, so that parent should not process it again.
        /// </summary>
        protected bool ProcessDomainsColumn(CustomColumnDataEventArgs e, int objectId, ObjectType objectType, string domainType)
        {
            // The comparison is case-sensitive. Any other domain type returns false, so the caller
            // handles the column itself.
            if (!(domainType.Equals("BUSINESS") || domainType.Equals("DATA")))
            {
                return false;
            }
            if (e.IsGetData)
            {
                var (domains, areas) = DomainsHelper.GetDomainsAndAreasNodeData(navigationDataLayerController, objectId, objectType, domainType);
                // Export columns get flat text, not nodes.
                if (e.Column.FieldName == BusinessDomainsColumnFieldNameForExcelExport || e.Column.FieldName == DataDomainsColumnFieldNameForExcelExport)
                {
                    // DisplayTextWithParent values are joined with commas, domains first: two
                    // domains and one area give "D1, D2, A1". If domains is null, the
                    // null-conditional makes the whole chain null and the value becomes an empty
                    // string.
                    e.Value = string.Join(", ", domains?.Select(x => x.DisplayTextWithParent).Concat(areas.Select(x => x.DisplayTextWithParent)) ?? Array.Empty<string>());
                    return true;
                }
                // The cell value is a list of domain NodeData followed by area NodeData. This is
                // the list the token editor shows and later hands back on write.
                var nodes = domains.Select(x => x.NodeData).Concat(areas.Select(x => x.NodeData)).ToList();
                e.Value = nodes;
                return true;
            }
            else if (e.IsSetData && !GridView.Copy.IsPasting)
            {
                // Writes made during a paste are not saved here. Either way the write path returns
                // false, so the caller still runs its own handling.
                SaveChangedDomainsAndAreasInGridCell(e, domainType);
            }
            return false;
        }

        private void SaveChangedDomainsAndAreasInGridCell(CustomColumnDataEventArgs e, string domainType)
        {
            // Checked again so this method never saves during a paste, whoever calls it.
            if (GridView.Copy.IsPasting) return;

            try
            {
                INavigationDraggable row = e.Row as INavigationDraggable;
                // Only the two editable field names are saved; export columns and other fields are
                // ignored.
                if (e.Column.FieldName.Equals(DATA_DOMAINS_COLUMN_FIELDNAME) || e.Column.FieldName.Equals(BUSINESS_DOMAINS_COLUMN_FIELDNAME))
                {
                    // A cell value that is not a List<NodeData> arrives as null, which the update
                    // treats as an empty list.
                    UpdateLinkedDomainsAndAreasForColumn(domainType, e.Value as List<NodeData>, row);
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        private void UpdateLinkedDomainsAndAreasForColumn(string domainType, List<NodeData> cellValue, INavigationDraggable row)
        {
            // The row supplies the object's id and type, which the public overload needs.
            int objectId = row.Id;
            ObjectType objectType = row.ObjectType;
            
            UpdateLinkedDomainsAndAreasForColumn(domainType, cellValue, objectId, objectType);
        }

        /// <summary>
        /// Public so a caller can apply a domain or area list to any object by id and type, without
        /// a grid row.
        /// </summary>
        public void UpdateLinkedDomainsAndAreasForColumn(string domainType, List<NodeData> cellValue, int objectId, ObjectType objectType)
        {
            // Null is treated as an empty selection, so every current link of this domain type is
            // removed.
            if (cellValue == null) cellValue = new List<NodeData>();
            var newNodes = cellValue;

            var (currentDomains, currentAreas) = DomainsHelper.GetDomainsAndAreasNodeData(navigationDataLayerController, objectId, objectType, domainType);
            var currentNodes = currentDomains.Select(x => x.NodeData)
                .Concat(currentAreas.Select(x => x.NodeData)).ToList();
            // The differences are computed in both directions with Except, which also drops
            // duplicates. Example: current {D1, A1} and new {D1, D2} give nodesToAdd {D2} and
            // nodesToDelete {A1}.
            var nodesToAdd = newNodes.Except(currentNodes).ToList();
            var nodesToDelete = currentNodes.Except(newNodes).ToList();

            ObjectType areaEnumType = ObjectType.Area;
            // Only nodes of type Area go to the area service, and Id.Value requires each node to
            // have an id.
            areaLinkingService.UpdateAreaLinksForObject(new ObjectIdWithType(objectId, objectType.TypeToString()),
                nodesToAdd.Where(x=>x.Type== areaEnumType).Select(x => x.Id.Value).ToList(),
                nodesToDelete.Where(x => x.Type == areaEnumType).Select(x => x.Id.Value).ToList()
                );

            ObjectType domainEnumType = ObjectType.Domain;
            // Domain nodes go to the domain service the same way. Nodes of any other type are
            // compared but never linked or unlinked.
            domainLinkingService.UpdateDomainLinksForObject(new ObjectIdWithType(objectId, objectType.TypeToString()),
                nodesToAdd.Where(x => x.Type == domainEnumType).Select(x => x.Id.Value).ToList(),
                nodesToDelete.Where(x => x.Type == domainEnumType).Select(x => x.Id.Value).ToList()
            );

            // Saving once, after both services run, stores the area and domain changes together.
            StaticData.UnitOfWork.Save();
            
            // The navigation tree is told about removed links first, then added ones. Each change
            // is a LinkedObject pairing this object's id and type with the linked node's id and
            // type.
            navigationController.RefreshNavigationAfterChangingDomainsLinks(
            nodesToDelete.Select(x => new LinkedObject(objectId, objectType.TypeToString(), x.Id.Value, x.Type.TypeToString())).ToArray(),
            nodesToAdd.Select(x => new LinkedObject(objectId, objectType.TypeToString(), x.Id.Value, x.Type.TypeToString())).ToArray()
            );
        }
    }
}
