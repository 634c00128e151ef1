/*
 * Extends the DevExpress tabbed document view so documents cannot be closed from it and are docked
 * back instead, and pairs each document with the ControlForTabbedView that fills it. Documents
 * enter through AddDocumentWithOptions or AddUIDocumentWithOptions, which record the pair in a
 * shared dictionary. The Floating and EndDocking handlers later look the control up there to
 * refresh its caption and toggle AllowClose. After docking, empty groups are removed and hidden
 * selections move to visible documents. The background follows the global skin, and the tab
 * context menu is trimmed and, when Owner is set, gets a restore command.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using Brivitro.App.Tools.UI;
using Brivitro.App.UserControls.Base;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.UserControls.OverriddenControls
{
    public class CustomTabbedView : TabbedView
    {
        /// <summary>
        /// Panel that supplies RestoreDefaultTabsOrder for the added menu command; when it is null
        /// the command is not offered.
        /// </summary>
        [Browsable(true)]
        public BasePanelControl Owner { get; set; }
        [Browsable(false)]
        private readonly Dictionary<BaseDocument, ControlForTabbedView> documentsWithControls = new Dictionary<BaseDocument, ControlForTabbedView>();
        private readonly  object dictionaryLock = new object();

        public CustomTabbedView()
            : base()
        {
            Init();
        }

        public CustomTabbedView(IContainer container)
            : base(container)
        {
            Init();
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            // The look-and-feel default is process-wide, so without this unsubscription it would
            // keep a reference to this view and keep calling ApplyStyle after disposal.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= Default_StyleChanged;
        }

        void Init()
        {
            ApplyStyle();
            // Reapplies the background whenever the global skin changes; OnDispose removes this
            // handler again.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;

            EnableFreeLayoutMode = DevExpress.Utils.DefaultBoolean.False;
            // Lets document tab captions render HTML markup.
            this.DocumentGroupProperties.AllowHtmlDraw = true;

            this.PopupMenuShowing += CustomTabbedView_PopupMenuShowing;
            this.EndDocking += CustomTabbedView_EndDocking;
            this.Floating += CustomTabbedView_Floating;
            this.DocumentClosing += CustomTabbedView_DocumentClosing;
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            // Failures while restyling are swallowed, so a skin change never throws out of the
            // global event.
            try
            {
                ApplyStyle();
            }
            catch
            {
            }
        }

        private void CustomTabbedView_DocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            // From official documentation
            // https://docs.devexpress.com/WindowsForms/4935/controls-and-libraries/tabbed-mdi-view-documents

            // If a user attempts to close a floating document, then
            // cancel the "DocumentClosing" event and restore the document into its previous position in the DocumentManager's DockPanel.
            // Restores the main DockPanel's visibility where the floating document was located.
            e.Cancel = true;
            // The cancellation above applies to every document, docked or floating; only floating
            // ones are docked back here, and a docked document simply stays open.
            if (e.Document != null && e.Document.IsFloating)
            {
                Controller?.Dock(e.Document);
                Document documentTemp = e.Document as Document;
                if (documentTemp != null && documentTemp.Parent != null)
                {
                    documentTemp.Parent.Visible = true;
                }
            }
        }

        private void CustomTabbedView_EndDocking(object sender, DocumentEventArgs e)
        {
            // restore visibility of the parent panel (if it was floating)
            if (e.Document is Document document && document.Parent != null)
            {
                document.Parent.Visible = true;
            }

            // Refreshes the control's tab caption now that it is docked, and re-enables closing,
            // which the Floating handler turned off.
            documentsWithControls[e.Document].SetParentDocumentCaption();
            e.Document.Properties.AllowClose = DefaultBoolean.True;

            // Docking may move the last document out of a group; that group is then dropped.
            RemoveEmptyGroups();

            // A docked-in or moved document can leave a group with a hidden selection; this moves
            // the selection to a visible document.
            FocusVisibleDocuments();
        }

        private void RemoveEmptyGroups()
        {
            // ToList copies the empty groups first, so the group collection is not changed while
            // it is being enumerated; groups whose Items is null are kept.
            var groups = DocumentGroups?.Where(x => x.Items != null && !x.Items.Any()).ToList();
            if (groups == null)
                return;

            groups.ForEach(x => DocumentGroups?.Remove(x));
        }


        private void CustomTabbedView_Floating(object sender, DocumentEventArgs e)
        {
            documentsWithControls[e.Document].SetParentDocumentCaption();
            // A floating document cannot be closed from its own window; EndDocking sets AllowClose
            // back to True once it is docked again.
            e.Document.Properties.AllowClose = DefaultBoolean.False;
        }

        private void CustomTabbedView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Menu items are matched by exact caption; a caption not present in the menu is
            // skipped.
            string[] menuButtonsToRemove = new string[] {
                "Close",
                "Windows...",
                "Close All But This",
                "Close All Documents" };

            for (int i = 0; i < menuButtonsToRemove.Length; i++)
            {
                string buttonCaption = menuButtonsToRemove[i];
                DXMenuItem buttonToRemove = (e.Menu as DXSubMenuItem).Items.Cast<DXMenuItem>().Where(x => x.Caption == buttonCaption).FirstOrDefault();
                if (buttonToRemove != null)
                {
                    (e.Menu as DXSubMenuItem).Items.Remove(buttonToRemove);
                }
            }

            if (Owner != null)
            {
                DXMenuItem restoreTabOrder = new DXMenuItem()
                {
                    Caption = "Restore default view",
                    BeginGroup = true
                };
                restoreTabOrder.Click += delegate (object s, EventArgs args)
                {
                    Owner.RestoreDefaultTabsOrder();
                };
                (e.Menu as DXSubMenuItem).Items.Add(restoreTabOrder);
            }
        }

        private void ApplyStyle()
        {
            if (Appearance != null)
            {
                Appearance.BackColor = SkinColors.ControlColorFromSystemColors;
            }
        }

        /// <summary>
        /// Walks every group and, where the selected document is hidden, selects the group's first
        /// visible document through the controller. A group with no selection is skipped, because
        /// null == false is false, and a group with no visible document keeps its hidden selection.
        /// Example: a group holding A (hidden, selected), B and C (visible) ends with B selected.
        /// </summary>
        public void FocusVisibleDocuments()
        {
            foreach (DocumentGroup documentGroup in DocumentGroups)
            {
                if (documentGroup.SelectedDocument?.IsVisible == false)
                {
                    Document newSelectedDocument = documentGroup.Items.FirstOrDefault((x) => x.IsVisible);
                    if (newSelectedDocument != null)
                    {
                        Controller?.Select(newSelectedDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a tab for the control, makes it closable, hands the control its document and the
        /// same caption in all three caption slots, and registers the pair so the docking handlers
        /// can find it. Registering the same document twice makes the dictionary throw
        /// ArgumentException.
        /// </summary>
        public BaseDocument AddDocumentWithOptions(ControlForTabbedView control, string caption)
        {
            BaseDocument tab = AddDocument(control, caption);
            tab.Properties.AllowClose = DefaultBoolean.True;

            control.ParentDocument = tab;
            control.ParentDocumentBaseCaption = caption;
            control.ParentDocumentHTMLCaption = caption;
            control.ParentDocumentNoHTMLCaption = caption;
            // Both Add methods take this lock before writing to the map.
            lock (dictionaryLock)
            {
                documentsWithControls.Add(tab, control);
            }

            return tab;
        }

        /// <summary>
        /// Does the same as AddDocumentWithOptions for a document that already exists; the three
        /// captions are copied from the document's current Caption.
        /// </summary>
        public void AddUIDocumentWithOptions(ControlForTabbedView controlForTabbedView, BaseDocument baseDocument)
        {
            baseDocument.Properties.AllowClose = DefaultBoolean.True;

            controlForTabbedView.ParentDocument = baseDocument;
            controlForTabbedView.ParentDocumentBaseCaption = baseDocument.Caption;
            controlForTabbedView.ParentDocumentHTMLCaption = baseDocument.Caption;
            controlForTabbedView.ParentDocumentNoHTMLCaption = baseDocument.Caption;
            lock (dictionaryLock)
            {
                documentsWithControls.Add(baseDocument, controlForTabbedView);
            }
        }
    }
}
