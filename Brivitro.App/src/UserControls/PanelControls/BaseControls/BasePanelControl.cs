using Brivitro.App.Enums;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.ObjectInfo;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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

        public IMetadataEditorUserControl MainControl { get; set; }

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
        /// Opens the history of the named field ("title", "description", "field12") of the object
        /// shown; panels with history of their own override it.
        /// </summary>
        public virtual void ViewHistoryForField(string fieldName)
        {
            if (CurrentNode == null)
            {
                return;
            }
            try
            {
                using var form = new HistoryForm(new HistoryService(StaticData.UnitOfWork)) { CustomField = CustomFieldsSupport?.GetField(fieldName) };
                form.SetParameters(CurrentNode.Id, fieldName, CurrentNode.BaseName, CurrentNode.Schema, DatabaseShowSchema, DatabaseShowSchemaOverride,
                    CurrentNode.Title, CurrentNode.ObjectType.GetSupport().TableName, SharedObjectTypeEnum.TypeToString(CurrentNode.ObjectType),
                    SharedObjectSubtypeEnum.TypeToString(CurrentNode.ObjectType, CurrentNode.Subtype), UserTypeEnum.TypeToString(CurrentNode.Source));
                form.ShowDialog(FindForm());
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, FindForm());
            }
        }

        /// <summary>
        /// Colours the description editors by their progress state: while the progress counts
        /// descriptions, an empty one not being edited is marked like the empty grid cells. It also
        /// serves as a handler of the editors' events.
        /// </summary>
        public virtual void SetRichEditControlBackground(object sender = null, EventArgs e = null)
        {
            foreach (var objectInfo in GetChildControls<ObjectInfoUserControl>())
            {
                var editor = objectInfo.DescriptionHtmlUserControl?.RichEditControl;
                if (editor != null)
                {
                    bool markEmpty = ProgressIsVisible && ProgressType != null && ProgressType.Type != ProgressTypeEnum.SelectedCustomField
                        && !editor.Focused && string.IsNullOrWhiteSpace(editor.Text);
                    editor.BackColor = markEmpty ? SkinsManager.CurrentSkin.WarningInfoPanelBackColor : Color.Empty;
                }
            }
        }

        /// <summary>
        /// The editor being written in shows its own colour.
        /// </summary>
        public virtual void SetRichEditControlBackgroundWhileFocused(object sender, EventArgs e)
        {
            if (sender is HtmlUserControl htmlUserControl && htmlUserControl.RichEditControl != null)
            {
                htmlUserControl.RichEditControl.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Marks what is left to document: the empty description editors, and the empty cells of the
        /// grids, which are drawn again.
        /// </summary>
        public virtual void FillControlProgressHighlights()
        {
            SetRichEditControlBackground();
            VisibleGridViews.ForEach(x => x?.RefreshData());
        }

        public virtual void ClearControlProgressHighlights()
        {
            foreach (var objectInfo in GetChildControls<ObjectInfoUserControl>())
            {
                if (objectInfo.DescriptionHtmlUserControl?.RichEditControl != null)
                {
                    objectInfo.DescriptionHtmlUserControl.RichEditControl.BackColor = Color.Empty;
                }
            }
            VisibleGridViews.ForEach(x => x?.RefreshData());
        }

        /// <summary>
        /// The description tabs show how many hits of the search they hold.
        /// </summary>
        public virtual void SetTabsProgressHighlights()
        {
            GetChildControls<ObjectInfoUserControl>().ForEach(x => x.SetTab());
        }

        public virtual void ClearTabsHighlights()
        {
            GetChildControls<ObjectInfoUserControl>().ForEach(x => x.ClearHighlights(null, false));
        }

        /// <summary>
        /// Docks the tabs that were floated back in the panel and shows the first one.
        /// </summary>
        public virtual void RestoreDefaultTabsOrder()
        {
            var tabs = GetChildControls<ControlForTabbedView>().Where(x => x.ParentDocument?.Manager?.View != null).ToList();
            foreach (var tab in tabs.Where(x => x.ParentDocument.IsFloating))
            {
                tab.ParentDocument.Manager.View.Controller?.Dock(tab.ParentDocument);
            }
            tabs.FirstOrDefault()?.Activate();
        }

        /// <summary>
        /// Marks the hits of the current search again in the panel (after rows were moved, e.g. by
        /// sorting): in the descriptions, and in the grids, which are drawn again.
        /// </summary>
        public virtual void FillHighlights(SharedObjectTypeEnum.ObjectType? elementType = null)
        {
            GetChildControls<ObjectInfoUserControl>().ForEach(x => x.RevertHighlights());
            VisibleGridViews.ForEach(x => x?.RefreshData());
        }

        private List<T> GetChildControls<T>() where T : Control
        {
            var found = new List<T>();
            void Find(Control control)
            {
                foreach (Control child in control.Controls)
                {
                    if (child is T match)
                    {
                        found.Add(match);
                    }
                    Find(child);
                }
            }
            Find(this);
            return found;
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
