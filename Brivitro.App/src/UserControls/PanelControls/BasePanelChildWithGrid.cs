/*
 * Base for child panels that host a grid inside a tabbed document. Almost every property forwards
 * to the parent panel control stored by Init, so Init must run before they are read. Derived
 * classes must override GridView and GridControl, because the base getters throw. On that grid it
 * opens suggested descriptions on Shift+F2 and loads them at most once until reset. It also clears
 * the data source together with the deleted-row list, and shows or hides columns in both the grid
 * and its customization form.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Classes;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Forms.Tools;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Search;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.ConnectorsControls;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.UserControls.PanelControls
{
    /// <summary>
    /// Contains all $c_name$ objects from table/procedure/function etc.
    /// </summary>
    public class BasePanelChildWithGrid : ControlForTabbedView
    {
        /// <summary>
        /// Backing list for DeletedRows. ClearDeletedRows and ClearData empty it only through that
        /// property, so a derived class that overrides DeletedRows redirects both.
        /// </summary>
        private readonly BindingList<int> deletedRows = new BindingList<int>();
        protected BaseDocument parentDocument;
        protected BasePanelControl parentControl;
        protected PopupMenu suggestedValuesContextMenu;
        /// <summary>
        /// Set by LoadSuggestedDescriptions after a query and reset by SetDescriptionsNotLoaded, so
        /// the manager is asked again only after a reset.
        /// </summary>
        protected bool hasLoadedSuggestedDescriptions;

        #region Properties

        protected virtual BindingList<int> DeletedRows => deletedRows;
        /// <summary>
        /// These forwarding properties dereference parentControl and throw NullReferenceException
        /// if read before Init.
        /// </summary>
        protected bool ContextShowSchema => parentControl.ContextShowSchema;
        protected bool ShowHints => parentControl.ShowHints;
        protected bool? DatabaseShowSchema => parentControl.DatabaseShowSchema;
        protected bool? DatabaseShowSchemaOverride => parentControl.DatabaseShowSchemaOverride;
        protected SharedObjectTypeEnum.ObjectType ObjectType => parentControl.ObjectType;

        public WindowControls.IMetadataEditorUserControl MainControl => parentControl.MainControl;
        public INavigationController NavigationController => parentControl.NavigationController;
        public INavigationDataLayerController NavigationDataLayerController => parentControl.NavigationDataLayerController;
        public Tools.IEdit Edit => parentControl.Edit;
        protected UserControlHelpers UserControlHelpers => parentControl.UserControlHelpers;
        protected CustomFieldsSupport CustomFieldsSupport => parentControl.CustomFieldsSupport;
        protected Tools.ProgressTypeModel ProgressType => parentControl.ProgressType;
        protected bool ShowProgress => parentControl.ProgressIsVisible;
        protected SplashScreenManager SplashScreenManager => parentControl.GetSplashScreenManager();

        public CustomFieldContainer CustomFields => parentControl.CustomFields;
        /// <summary>
        /// Table/Procedure/Function/etc. object
        /// </summary>
        public DBTreeNode CurrentNode => parentControl.CurrentNode;

        /// <summary>
        /// When true, SetGridColumnsVisibility still lists shown columns in the customization form
        /// but leaves their current Visible state alone.
        /// </summary>
        public bool ShouldNotPerformAutomaticChangesOfColumnsVisibility { get; set; }

        public bool IsInitialLoad { get; set; }
        public SuggestedDescriptionManager SuggestedDescriptionManager { get; set; }
        /// <summary>
        /// GetCurrentMethod inside a getter reports the accessor name, for example "get_GridView",
        /// so the exception names the property that a derived class failed to override.
        /// </summary>
        public virtual GridView GridView => throw new MustBeOverriddenException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        public virtual DevExpress.XtraGrid.GridControl GridControl => throw new MustBeOverriddenException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        #endregion

        #region Overrides
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Shift+F2 is consumed only when a data row is focused. A negative handle such as
                // the new-item or a group row falls through to base handling.
                if (keyData == (Keys.Shift | Keys.F2))
                {
                    if (GridView.FocusedRowHandle >= 0)
                    {
                        BasePanelControlHelpers.ShowSuggestedDescriptionsContextMenu(GridView, SuggestedDescriptionManager, suggestedValuesContextMenu, ShowHints);
                        // Returning true marks the key as handled, so the grid does not also
                        // process it.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // After the error is reported, the key still goes to base handling instead of
                // being swallowed.
                GeneralExceptionHandling.Handle(e, FindForm());
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Stores the parent document and control that every forwarding property and
        /// SetParentTabPageAsModified rely on, so it must be called first.
        /// </summary>
        public void Init(BaseDocument parentDocument, BasePanelControl parentControl,
            PopupMenu suggestedValuesContextMenu)
        {
            this.parentDocument = parentDocument;
            this.parentControl = parentControl;
            this.suggestedValuesContextMenu = suggestedValuesContextMenu;
        }

        /// <summary>
        /// Hides customization window
        /// </summary>
        public void HideCustomization()
        {
            GridView.HideCustomization();
        }

        /// <summary>
        /// Sets columns widths according to content
        /// </summary>
        public void SetBestFitForColumns()
        {
            CommonFunctionsPanels.SetBestFitForColumns(GridView, null);
        }

        /// <summary>
        /// Sets parent tab page and nodes titles with modified suffix (*)
        /// </summary>
        public virtual void SetParentTabPageAsModified()
        {
            CommonFunctionsPanels.SetTabPageAndNodesTitle(true, parentDocument, CurrentNode.ParentContainerNode, CurrentNode, NavigationController, Edit);
        }

        /// <summary>
        /// Clears bind for GridControl DataSource.
        /// Should be called when referecing to entity will be deleted to be sure it isn't used in control anymore.
        /// </summary>
        public virtual void ClearData()
        {
            // Pending deletions are dropped together with the data they referred to. BeginUpdate
            // and EndUpdate bracket the reset so the grid re-lays out once.
            ClearDeletedRows();
            GridControl.BeginUpdate();
            GridControl.DataSource = null;
            GridControl.EndUpdate();
        }

        /// <summary>
        /// Force view to change its layout
        /// </summary>
        public void ForceLayoutChange()
        {
            GridView.LayoutChanged();
        }

        /// <summary>
        /// Refreshes grid window
        /// </summary>
        protected void Redraw()
        {
            GridControl.Refresh();
        }

        public void CancelSuggestedDescriptions()
        {
            SuggestedDescriptionManager?.Cancel();
        }

        public void SetDescriptionsNotLoaded()
        {
            hasLoadedSuggestedDescriptions = false;
        }

        public void SetDescriptionsLoaded()
        {
            hasLoadedSuggestedDescriptions = true;
        }

        /// <summary>
        /// With no manager it returns without redrawing. Otherwise it queries at most once per
        /// reset and only while hints are shown, then always redraws so loaded suggestions are
        /// painted. Two calls with ShowHints true query once and redraw twice.
        /// </summary>
        public void LoadSuggestedDescriptions()
        {
            if (SuggestedDescriptionManager == null)
                return;
            // If hints are off, the flag stays false, so a call made after hints are switched on
            // still loads.
            if (!hasLoadedSuggestedDescriptions && ShowHints)
            {
                SuggestedDescriptionManager.GetSuggestedDescriptions(new GridView[] { GridView });
                SetDescriptionsLoaded();
            }

            Redraw();
        }

        /// <summary>
        /// Clears deleted rows bindinglist
        /// </summary>
        public void ClearDeletedRows()
        {
            DeletedRows?.Clear();
        }

        /// <summary>
        /// Sets all tooltips for columns
        /// </summary>
        public virtual void SetColumnsToolTips()
        {
        }

        /// <summary>
        /// Sets icon if autofilter is on
        /// </summary>
        public virtual void InitAutoFilterRowIcon()
        {
        }

        /// <summary>
        /// Runs additional code after rows are successfully deleted
        /// </summary>
        /// <param name="deletedRow"></param>
        public virtual void AfterRowsDeleted(List<Classes.Synchronize.BasicRow> deletedRow)
        {
            // Do nothing
        }

        /// <summary>
        /// Occurs after all presentation is initalized, because some initializations can use of them
        /// </summary>
        public virtual void InitializePanel()
        {
            // Do nothing
        }

        /// <summary>
        /// Invalidates grid for drawing that doesn't refresh automatically
        /// </summary>
        public void InvalidateGrid()
        {
            GridView?.Invalidate();
        }

        /// <summary>
        /// Sets visibility of display grid columns and visible in options
        /// </summary>
        protected void SetGridColumnsVisibility(bool shouldBeVisible, params GridColumn[] columns)
        {
            // Example: with shouldBeVisible true and the flag true, a hidden column appears in the
            // customization form but stays hidden. With shouldBeVisible false, it is hidden and
            // removed from the form whatever the flag says.
            foreach (GridColumn c in columns)
            {
                if (shouldBeVisible)
                {
                    c.OptionsColumn.ShowInCustomizationForm = true;
                    if (!ShouldNotPerformAutomaticChangesOfColumnsVisibility)
                        c.Visible = true;
                }
                else c.Visible = c.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        #endregion
    }
}
