using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.PanelControls.BaseControls
{
    /// <summary>
    /// Base of the object panels (table, procedure, term ...) shown in the main control: holds the
    /// node being shown, its custom fields and the services its child controls reach through it,
    /// and the hooks the navigation calls to redraw progress highlights.
    /// </summary>
    public class BasePanelControl : UserControl
    {
        private SplashScreenManager splashScreenManager;

        public SharedObjectTypeEnum.ObjectType ObjectType { get; protected set; }

        /// <summary>
        /// Table/Procedure/Function/etc. node shown in the panel.
        /// </summary>
        public DBTreeNode CurrentNode { get; set; }

        public CustomFieldContainer CustomFields { get; set; }

        public CustomFieldsSupport CustomFieldsSupport { get; set; }

        public IMetaselvaTixtorUserControl MainControl { get; set; }

        public INavigationController NavigationController { get; set; }

        public INavigationDataLayerController NavigationDataLayerController { get; set; }

        public IEdit Edit { get; set; }

        public UserControlHelpers UserControlHelpers { get; set; }

        public ProgressTypeModel ProgressType { get; set; }

        public bool ProgressIsVisible { get; set; }

        public bool ShowHints { get; set; }

        public bool ContextShowSchema { get; set; }

        public bool? DatabaseShowSchema { get; set; }

        public bool? DatabaseShowSchemaOverride { get; set; }

        /// <summary>
        /// Grid views of the panel that are visible now; the navigation refreshes them after
        /// progress changes.
        /// </summary>
        public List<GridView> VisibleGridViews { get; } = new List<GridView>();

        /// <summary>
        /// The wait form of the panel's form, created on first use.
        /// </summary>
        public SplashScreenManager GetSplashScreenManager()
        {
            return splashScreenManager ??= new SplashScreenManager(FindForm(), typeof(Form), true, true);
        }

        /// <summary>
        /// Opens the history of the named field of the current object; panels with history
        /// override it.
        /// </summary>
        public virtual void ViewHistoryForField(string fieldName)
        {
        }

        /// <summary>
        /// Colours the description editors by their progress state. Panels with descriptions
        /// override it; it also serves as a handler of the editors' events.
        /// </summary>
        public virtual void SetRichEditControlBackground(object sender = null, EventArgs e = null)
        {
        }

        public virtual void SetRichEditControlBackgroundWhileFocused(object sender, EventArgs e)
        {
        }

        public virtual void FillControlProgressHighlights()
        {
        }

        public virtual void ClearControlProgressHighlights()
        {
        }

        public virtual void SetTabsProgressHighlights()
        {
        }

        public virtual void ClearTabsHighlights()
        {
        }

        public virtual void RestoreDefaultTabsOrder()
        {
        }

        /// <summary>
        /// Marks the hits of the current search again in the panel's grids of the given elements
        /// (after rows were moved, e.g. by sorting). Panels that take part in the search override it.
        /// </summary>
        public virtual void FillHighlights(SharedObjectTypeEnum.ObjectType? elementType = null)
        {
        }

        /// <summary>
        /// Saves the panel's changes (the Save button, and "Yes" when leaving a changed panel); false
        /// keeps the panel open. Panels with data of their own override it; a panel without any has
        /// nothing to write and is marked unchanged.
        /// </summary>
        public virtual bool Save(bool changingPages)
        {
            Edit?.SetUnchanged();
            return true;
        }

        /// <summary>
        /// Handler of a grid panel's custom fields button: opens the editing of the custom fields.
        /// </summary>
        public virtual void EditCustomFieldsFromGridPanel(object sender, EventArgs e)
        {
            MainControl?.EditCustomFields();
        }
    }
}
