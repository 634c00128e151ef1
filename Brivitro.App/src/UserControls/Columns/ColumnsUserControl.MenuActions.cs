/*
 * Builds the context menu for the column grid each time it is about to open, and handles the
 * clicks on its items. The popup handler chooses items from the focused ColumnRow, the grid column
 * under the click (clickHitInfo), the object type's support flags and licensed functionality. Most
 * click handlers read the grid's focused row again and pass the work to ColumnsParentControl,
 * MainControl, lookup helpers or the portal opener. The history item depends on the popup handler,
 * which stores the chosen field name in its Tag. The file also loads the profiling data behind the
 * sparklines, wires onboarding tracking for edits to title and description, and applies parsed
 * computed-column formulas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using Brivitro.App.Classes;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Helpers;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.History;
using Brivitro.App.History.Helpers;
using Brivitro.App.Licences;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.LicenseShared.Licenses.Models;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.Import.Enums;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Tools.UI;
using Brivitro.Shared.ObjectTypesSupport;
using Parsers.Domain.Statements;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.PanelControls;

namespace Brivitro.App.UserControls.Columns;

public partial class ColumnsUserControl : BasePanelChildWithGridWithLinkedTerms, IWebShareableObjectControl, IWebShareableTabControl
{
    #region Events

    /// <summary>
    /// Runs before every popup and rebuilds the menu from an empty item list, so that no items are
    /// left over from an earlier row or click position.
    /// </summary>
    private void columnsPopupMenu_BeforePopup(object sender, CancelEventArgs e)
    {
        try
        {
            // Because && binds tighter than ||, the menu is cancelled when the grid has columns
            // but no focused row, or whenever the shared grid helper asks for a cancel.
            if (TableColumns.Count > 0 && tableColumnsGridView.FocusedRowHandle < 0 || Tools.UI.Grids.GetBeforePopupShouldCancel(sender))
            {
                e.Cancel = true;
                return;
            }

            // A click on a row or a cell gives the full menu; any other click position gives at
            // most the design item and the helper-managed items.
            var rightClicked = clickHitInfo.InRow || clickHitInfo.InRowCell;
            if (tableColumnsGridView.GetFocusedRow() is not ColumnRow column)
            {
                e.Cancel = true;
                return;
            }

            // The preview item's enabled state and hint are set before the ItemLinks.Clear below,
            // because that state is stored on the reused item and does not depend on the menu's
            // links. A column with no TableId can never be previewed.
            if (column.TableId != null)
            {
                if (dataProfilingService.IsProfilingDataExist(column.Id) == false)
                {
                    previewProfilingBarButtonItem.Enabled = false;
                    previewProfilingBarButtonItem.Hint = "Please run Data Profiling first";
                }
                else
                {
                    previewProfilingBarButtonItem.Enabled = true;
                    previewProfilingBarButtonItem.Hint = string.Empty;
                }
            }
            else
            {
                previewProfilingBarButtonItem.Enabled = false;
                previewProfilingBarButtonItem.Hint = string.Empty;
            }

            columnsPopupMenu.ItemLinks.Clear();

            // Design columns
            string objType = SharedObjectTypeEnum
                .TypeToStringForSingle(ObjectType);
            this.designTableColumnsBarButtonItem.Caption = "Design " + objType;
            this.designTableColumnsBarButtonItem.Enabled = true;
            this.designTableColumnsBarButtonItem.Hint = string.Empty;

            // Open in portal is offered only when the click is on a data column that is not title,
            // description or a custom field, whose field names start with "field" in any letter
            // case.
            if (clickHitInfo != null && clickHitInfo.Column != null &&
                clickHitInfo.Column.FieldName != null && clickHitInfo.Column != titleTableColumnsGridColumn &&
                clickHitInfo.Column != descriptionTableColumnsGridColumn &&
                !clickHitInfo.Column.FieldName.ToLower().StartsWith("field"))
            {
                OpenInPortalButtons.SetOpenInPortalButton(openInWebBarButtonItem, columnsPopupMenu);
            }
                        
            // The helper receives the menu and the object type and decides whether the AI
            // description item goes in.
            generateAiDescriptionService.SetGenerateAIDescriptionButton(generateAIDescriptionBarButtonItem, columnsPopupMenu, ObjectType);

            var objectSupport = ObjectTypeHelper.GetUISupport(ObjectType);
            // The outer click lands outside a row here, so design is the only item added directly
            // for it.
            if (!rightClicked && objectSupport.CanBeDesignedManually)
            {
                columnsPopupMenu.ItemLinks.Add(this.designTableColumnsBarButtonItem);
            }

            if (rightClicked)
            {
                if (ShowHints)
                {
                    SuggestedDescriptionManager.CreateSuggestedDescriptionContextMenuItems(GridView, columnsPopupMenu,
                        singleColumn: true, showHints: ShowHints);
                }

                // This flag is passed by reference to each grouping call in this block, so all of
                // them read and update one shared state.
                var isSepSet = false;

                if (CommonFunctionsDatabase.AreRowsToDelete(tableColumnsGridView, true))
                {
                    columnsPopupMenu.ItemLinks.Add(removeColumnsColumnsBarButtonItem);
                    PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu, ref isSepSet);
                }

                if (objectSupport.CanBeDesignedManually)
                {
                    columnsPopupMenu.ItemLinks.Add(designTableColumnsBarButtonItem);
                    PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu, ref isSepSet);
                }

                // Profile and preview are offered only for columns that come from the database,
                // are Deleted or NotChanged, and have a parent type that supports profiling.
                // Preview may still be shown disabled, as decided above.
                if (column.Source == UserTypeEnum.UserType.Database)
                {
                    if (column.Status == SynchronizeStateEnum.SynchronizeState.Deleted ||
                        column.Status == SynchronizeStateEnum.SynchronizeState.NotChanged)
                    {
                        if (column.ParentObjectType.HasValue && ObjectTypeHelper.GetProfilingSupport(column.ParentObjectType.Value).CanBeProfiled)
                        {
                            columnsPopupMenu.ItemLinks.Add(profileColumnBarButtonItem);
                            PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu);
                            columnsPopupMenu.ItemLinks.Add(previewProfilingBarButtonItem);
                        }
                    }
                }

                if (ObjectTypeHelper.GetSupport(ObjectType).HasRelations)
                {
                    columnsPopupMenu.ItemLinks.Add(addRelationColumnsBarButtonItem);
                    PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu);
                }

                if (ObjectTypeHelper.GetSupport(ObjectType).HasUniqueKeys)
                {
                    columnsPopupMenu.ItemLinks.Add(addPrimaryKeyUniqueKeysBarButtonItem);
                    columnsPopupMenu.ItemLinks.Add(addUniqueKeyUniqueKeysBarButtonItem);
                }

                // Go to Related Objects
                dataLinksManager.AddGoToRelatedObjectsMenuItemsForColumns(columnsPopupMenu, column, ColumnsParentControl.ColumnParentId);

                // Linked Lookup
                if (column.LookupId != null)
                {
                    // Long lookup names are shortened for the caption. The supertips are cleared
                    // first because these button items are reused across popups, and an earlier
                    // row's full name would otherwise remain; the full name goes back in only when
                    // it is longer than 30 characters.
                    string labelText = column.LookupName.TrimEndWithDots(30);

                    goToLookupBarButtonItem.SuperTip?.Items?.Clear();
                    previewLookupBarButtonItem.SuperTip?.Items?.Clear();
                    if (column.LookupName.Length > 30)
                    {
                        goToLookupBarButtonItem.SuperTip?.Items?.Add(column.LookupName);
                        previewLookupBarButtonItem.SuperTip?.Items?.Add(column.LookupName);
                    }

                    goToLookupBarButtonItem.Caption = "Go to <b>" + labelText + "</b> Lookup";
                    columnsPopupMenu.ItemLinks.Add(goToLookupBarButtonItem);
                    PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu);

                    previewLookupBarButtonItem.Caption = "Preview <b>" + labelText + "</b> Lookup";
                    columnsPopupMenu.ItemLinks.Add(previewLookupBarButtonItem);
                }
                else
                {
                    // With no linked lookup, the menu offers to create one or link an existing
                    // one, and the caption uses the column name instead.
                    string labelText = column.Name.TrimEndWithDots(30);

                    createNewLookupBarButtonItem.SuperTip?.Items?.Clear();
                    // The tooltip shows the formatted full name when the caption was shortened, or
                    // when the column has a path that the bare name leaves out.
                    if (column.Name.Length > 30 || !string.IsNullOrEmpty(column.Path))
                    {
                        createNewLookupBarButtonItem.SuperTip?.Items?.Add(column.FullNameFormatted);
                    }

                    createNewLookupBarButtonItem.Caption = "Create new Lookup for <b>" + labelText + "</b> column";
                    columnsPopupMenu.ItemLinks.Add(createNewLookupBarButtonItem);
                    PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu);

                    columnsPopupMenu.ItemLinks.Add(linkToLookupBarButtonItem);
                }

                if (Functionalities.HasFunctionality(FunctionalityEnum.Functionality.DataCatalog))
                {
                    columnsPopupMenu.ItemLinks.Add(editLinksColumnsBarButtonItem);
                    PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu);

                    var barButtonItemLink = columnsPopupMenu.ItemLinks.Add(addNewLinkedTermColumnsBarButtonItem);
                    dataLinksManager.SetAddNewGlossaryTermMenu(this, barButtonItemLink, columnsPopupMenu, FindForm());
                }

                var isSepSet2 = false;

                // A new item is built on every popup, and its click handler captures this popup's
                // column. The name is escaped for UI markup before it is trimmed, and the length
                // test uses the escaped text.
                BarButtonItem findInColumns = new()
                {
                    Glyph = Icons.GetImageForContextMenu(column, SharedObjectTypeEnum.ObjectType.Column)
                };
                var entityName = column.Name.EscapeTextForUI();
                var entityNameFormatted = entityName.TrimEndWithDots(30);
                if (entityName.Length > 30)
                {
                    SuperToolTip superToolTip = new();
                    superToolTip.Items.Add(entityName);
                    findInColumns.SuperTip = superToolTip;
                }

                if (Functionalities.HasFunctionality(FunctionalityEnum.Functionality.DataCatalog))
                {
                    dataLinksManager.AddGoToLinkedTermsMenuItemsForColumns(columnsPopupMenu, column);
                }

                findInColumns.Caption = "Find <b>" + entityNameFormatted + "</b> columns";
                findInColumns.ItemClick += (s, ev) =>
                {
                    OpenColumnsForm(column.Name);
                };
                columnsPopupMenu.ItemLinks.Add(findInColumns);

                PopupMenus.StartGroupBeforeLastItem(columnsPopupMenu, ref isSepSet2);

                // An early return here leaves e.Cancel as it is, so the menu opens with the items
                // already added and no history entry.
                if (clickHitInfo == null || clickHitInfo.Column == null) return;
                // The Tag records which field the history dialog should show;
                // ViewHistoryBarButtonItem_ItemClick reads it back.
                if (clickHitInfo.Column == titleTableColumnsGridColumn)
                {
                    viewHistoryBarButtonItem.Tag = "title";
                    columnsPopupMenu.ItemLinks.Add(viewHistoryBarButtonItem);
                }

                if (clickHitInfo.Column == descriptionTableColumnsGridColumn)
                {
                    viewHistoryBarButtonItem.Tag = "description";
                    columnsPopupMenu.ItemLinks.Add(viewHistoryBarButtonItem);
                }

                // Custom field columns are matched by a case-insensitive "field" prefix, and their
                // full field name becomes the history key.
                if (clickHitInfo.Column.FieldName.ToLower().StartsWith("Field".ToLower()))
                {
                    viewHistoryBarButtonItem.Tag = clickHitInfo.Column.FieldName;
                    columnsPopupMenu.ItemLinks.Add(viewHistoryBarButtonItem);
                }
            }

            e.Cancel = false;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// The parent control receives all selected rows, not just the focused one.
    /// </summary>
    private void addRelationColumnsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        this.ColumnsParentControl.AddRelation(GetSelectedColumnRows());
    }

    private void designTableColumnsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        ColumnsParentControl.EditObject();
    }

    private void ProfileColumnBarButtonItemAsync_ItemClick(object sender, ItemClickEventArgs e)
    {
        // Only the first selected row is profiled. FirstOrDefault gives null when nothing is
        // selected, and the parent gets that null unchanged.
        ColumnsParentControl.ProfileColumn(GetSelectedColumnRows().FirstOrDefault());
    }

    private void previewProfilingBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        ColumnsParentControl.PreviewProfiling(GetSelectedColumnRows().FirstOrDefault());
    }

    private void ViewHistoryBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        // The wait form appears first, so each early return below must hide it again, or it would
        // stay on screen.
        CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, true);
        string fieldName = viewHistoryBarButtonItem?.Tag?.ToString();

        if (HistoryGeneralHelper.IsNotFieldForHistory(fieldName))
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);
            return;
        }

        if (tableColumnsGridView.GetFocusedRow() is not ColumnRow columnRow)
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);
            return;
        }

        // History needs the cached title and description entry for the row's Id; a column with no
        // entry in that dictionary ends the action silently.
        titleAndDescriptionColumnsForHistory.TryGetValue(columnRow.Id, out ObjectWithTitleAndDescription titleAndDescriptionColumnsForHistoryColumnRow);
        if (titleAndDescriptionColumnsForHistoryColumnRow == null)
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);
            return;
        }

        try
        {
            using HistoryForm dialog = new(historyService);
            // Finds the custom field definition whose column name equals the history key. For
            // title or description there is normally no match, and the null-conditional chain
            // yields null.
            dialog.CustomField = CustomFields?.CustomFieldsData?.Where(item => item.ColumnName == fieldName)?.FirstOrDefault()?.CustomField;
            dialog.SetParameters(columnRow.Id, fieldName, columnRow.Name, columnRow.TableSchema, DatabaseShowSchema,
                DatabaseShowSchemaOverride, titleAndDescriptionColumnsForHistoryColumnRow.Title, "columns", SharedObjectTypeEnum.TypeToString(columnRow.ObjectType), SharedObjectSubtypeEnum.TypeToString(columnRow.ObjectType, columnRow.ObjectSubtype), UserTypeEnum.TypeToString(columnRow.Source));
            // The wait form is hidden before the modal dialog opens, because ShowDialog blocks
            // until the user closes it.
            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);
            dialog.ShowDialog(FindForm());
        }
        catch (Exception ex)
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);
            GeneralExceptionHandling.Handle(ex, FindForm());
        }
    }

    /// <summary>
    /// True asks the parent to add a primary key and false a unique key, matching the two menu
    /// items.
    /// </summary>
    private void addPrimaryKeyUniqueKeysBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        ColumnsParentControl.AddConstraint(true);
    }

    private void addUniqueKeyUniqueKeysBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        ColumnsParentControl.AddConstraint(false);
    }

    private void tableToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        // Tooltips for suggested descriptions follow the same ShowHints setting that controls
        // their menu items.
        BasePanelControlHelpers.SetSuggestedDescriptionTooltips(GridView, e, ShowHints);
    }

    #endregion

    /// <summary>
    /// Both caches are reloaded for the current parent object, and this must happen before anything
    /// that reads profiledColumns or listOfDataProfilingTopValues.
    /// </summary>
    public void SetProfiling()
    {
        SetProfilingColumnsDataForRowDistributionSparkLine();
        SetListOfDataProfilingTopValues();
    }

    private void SetProfilingColumnsDataForRowDistributionSparkLine()
    {
        try
        {
            // A failed query leaves an empty list rather than stale or null data, so the sparkline
            // columns can still be drawn.
            profiledColumns = dataProfilingService.SelectColumnsProfilingData(ColumnsParentControl.ColumnParentId);
        }
        catch
        {
            profiledColumns = [];
        }
    }

    private void SetListOfDataProfilingTopValues()
    {
        try
        {
            listOfDataProfilingTopValues = columnValuesService.SelectColumnValuesDataObjectForTable(ColumnsParentControl.ColumnParentId);
        }
        catch (Exception)
        {
            listOfDataProfilingTopValues = [];
        }
    }

    /// <summary>
    /// The order is load data, then decide column visibility from it, then repaint the grid, all
    /// inside the wait form.
    /// </summary>
    public void RefreshSparklines()
    {
        MainControl.SetWaitFormVisibility(true);
        SetProfiling();
        SetProfilingSparklinesColumnsVisibility();
        tableColumnsGrid.Refresh();
        MainControl.SetWaitFormVisibility(false);
    }

    #region Onboarding
    
    public void ResetEditedRows() => modifiedRowsForOnboarding.Clear();

    /// <summary>
    /// Maps the title and description grid fields to the onboarding message for each. Every call
    /// adds one more CellValueChanged subscription, so the handler runs once for each call made.
    /// </summary>
    public void InitOnboarding()
    {
        modifiedColumnsForOnboarding["Title"] =
            (titleTableColumnsGridColumn, Onboarding.OnboardingSupport.OnboardingMessages.ViewHistoryTitleShown);
        modifiedColumnsForOnboarding["Description"] =
            (descriptionTableColumnsGridColumn, Onboarding.OnboardingSupport.OnboardingMessages.ViewHistoryDescriptionShown);
        tableColumnsGridView.CellValueChanged += GridView_SetOnboardingOnCellValueChanged;
    }

    private void GridView_SetOnboardingOnCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        Onboarding.OnboardingSupport.SetOnboardingOnCellValueChanged(e, modifiedColumnsForOnboarding, modifiedRowsForOnboarding);
    }
    #endregion
        
    /// <summary>
    /// The portal opens the column itself, using its Id and container, together with the parent
    /// control's database class.
    /// </summary>
    private void OpenInWebBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (tableColumnsGridView == null || tableColumnsGridView?.GetFocusedRow() as ColumnRow is not {} column)
        {
            return;
        }
        var databaseClass = ColumnsParentControl?.DatabaseClass;
        openInWebOpenObject.OpenObjectInPortal(column.Id, column.ObjectType, column.ContainerId, databaseClass);
    }
    
    /// <summary>
    /// The AI description request opens the parent object rather than the column, on its "columns"
    /// child tab, with the AI modal flag set.
    /// </summary>
    private void GenerateAIDescriptionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (tableColumnsGridView == null || tableColumnsGridView?.GetFocusedRow() as ColumnRow is not {} column)
        {
            return;
        }
        var databaseClass = ColumnsParentControl?.DatabaseClass;

        var objectTypeLinkParameters = new ObjectTypeLinkParameters()
        {
            ObjectId = column.TableId,
            ObjectType = column.ParentObjectType,
            ContainerId = column.ContainerId,
            DatabaseClass = databaseClass,
            ChildTab = "columns",
            ShowAiDescriptionModal = true,
        };
        openInWebOpenObject.OpenObjectInPortal(objectTypeLinkParameters);
    }

    #region Lookup
    
    /// <summary>
    /// A tooltip hyperlink with no link text is ignored.
    /// </summary>
    private void TableToolTipController_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        if (e == null || string.IsNullOrEmpty(e.Link))
        {
            return;
        }
        Tools.Links.OpenLink(e.Link);
    }

    private void goToLookupBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (tableColumnsGridView == null || tableColumnsGridView?.GetFocusedRow() as ColumnRow is not { } column)
        {
            return;
        }

        // LookupId.Value throws when LookupId is null; the popup adds this item only for rows
        // whose LookupId is set.
        MainControl.SelectLookupAndShowValueTab(column.LookupId.Value, column.LookupDatabaseId.Value);
    }

    private void linkToLookupBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            if (tableColumnsGridView == null || tableColumnsGridView?.GetFocusedRow() as ColumnRow is not { } column)
            {
                return;
            }

            using LinkLookupToColumnForm dialog = new(lookupsService, dataProfilingService, dataProfilingManagerService, mapper);
            bool isProfiled = DataProfilingUtils.ObjectCanBeProfiled(column);
            var tableSimpleData = new TableSimpleData((IFlowDraggable)CurrentNode);
            dialog.SetParameters(column.Id);
            // The row's lookup fields change only when the dialog returns OK. The sample values
            // and lookup node are then rebuilt from the new ids, and only after that are column
            // visibility, grid data and buttons refreshed.
            if (!dialog.IsDisposed && dialog.ShowDialog() == DialogResult.OK)
            {
                column.LookupDatabaseId = dialog.LookupDatabaseId;
                column.LookupId = dialog.LookupId;
                column.LookupName = dialog.LookupName;
                column.LookupDescriptionPlain = dialog.LookupDescriptionPlain;
                column.GetLinkedLookupSampleValues();
                column.SetLookupNode();
                SetLookupsColumnsVisibility();
                GridView?.RefreshData();
                RefreshColumnsButtons(true);
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, FindForm());
        }
    }

    private void createNewLookupBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        try
        {
            if (tableColumnsGridView?.GetFocusedRow() is not ColumnRow column) return;

            // Both conditions must hold: AddLookup has to report success and return an id, since
            // the onboarding call below needs that id's value.
            if (objectsAddingManager.AddLookup(this.FindForm(), column, ColumnsParentControl.CurrentObjectCanBeProfiled, CurrentNode,
                    out var lookupObjectId) && lookupObjectId != null)
            {
                SetLookupsColumnsVisibility();
                RefreshColumnsButtons(true);
                // The visibility callback lets the onboarding show only while the parent document
                // is visible to the user.
                MenuTree.Controllers.NavigationOnboardingController.ShowNewLookupOnboarding(lookupObjectId.Value,
                    () => parentDocument.IsVisibleToUser(), NavigationController, this.FindForm());
            }
        }
        catch (Exception ex)
        {
            GeneralExceptionHandling.Handle(ex, FindForm());
        }
    }
    
    private void previewLookupBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        PreviewLookup();
    }

    /// <summary>
    /// Public, so callers outside the menu can preview the focused row's linked lookup. It depends
    /// on LookupId and LookupDatabaseId being set, as Value throws on null.
    /// </summary>
    public void PreviewLookup()
    {
        if (tableColumnsGridView == null || tableColumnsGridView?.GetFocusedRow() as ColumnRow is not { } column)
        {
            return;
        }

        LookupsHelper.ShowPreviewLookupValuesForm(column.LookupId.Value, column.LookupDatabaseId.Value, column.LookupName, MainControl);
    }
    
    #endregion
    
    /// <summary>
    /// Sorting reorders the rows, so the search highlights are rebuilt, but only while a search is
    /// active.
    /// </summary>
    private void TableColumnsGridView_EndSorting(object sender, EventArgs e)
    {
        if (UserControlHelpers.IsSearchActive)
        {
            parentControl.FillHighlights(SharedObjectTypeEnum.ObjectType.Column);
        }
    }

    public CustomFieldsSupport ReturnCustomFieldsSupport()
    {
        return CustomFieldsSupport;
    }

    /// <summary>
    /// The tab is marked modified and the grid refreshed only when at least one column's formula
    /// was set; an empty result changes nothing.
    /// </summary>
    public void SetComputed(List<IStatement> data)
    {
        if (SQLParserHelper.SetComputedFormula(TableColumns, data).Any())
        {
            SetParentTabPageAsModified();
            tableColumnsGridView.RefreshData();
        }
    }

    /// <summary>
    /// When the panel control is null, the null-conditional call makes this a no-op.
    /// </summary>
    public void RestoreDefaultView()
    {
        columnsGridPanelUserControl?.RestoreDefaultView();
    }
}
