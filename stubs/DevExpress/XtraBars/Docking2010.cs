// Stand-in for the DevExpress WinForms control suite (XtraBars.Docking2010): the document manager. Its tabbed view shows
// each document's control on a page of a Windows Forms TabControl placed in the manager's container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManager : Component
    {
        private BaseView view;
        private Control containerControl;

        public DocumentManager() { }
        public DocumentManager(IContainer container) : this() { container?.Add(this); }

        public BaseView View
        {
            get { return view; }
            set { view = value; if (view != null) { view.Manager = this; view.Attach(containerControl); } }
        }

        public Control ContainerControl
        {
            get { return containerControl; }
            set { containerControl = value; view?.Attach(value); }
        }

        public Form MdiParent { get { return containerControl as Form; } set { ContainerControl = value; } }
        public BarManager MenuManager { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocumentProperties
    {
        public DefaultBoolean AllowClose { get; set; }
        public DefaultBoolean AllowFloat { get; set; }
        public DefaultBoolean AllowActivate { get; set; }
        public DefaultBoolean AllowPin { get; set; }
        public DefaultBoolean ShowInDocumentSelector { get; set; }
    }

    public class BaseDocument : Component
    {
        private string caption;

        public string Caption { get { return caption; } set { caption = value; if (Page != null) { Page.Text = value; } } }
        public string ControlName { get; set; }
        public Control Control { get; set; }
        public Form Form { get { return Control as Form; } }
        public object Tag { get; set; }
        public BaseDocumentProperties Properties { get; } = new BaseDocumentProperties();
        public DocumentManager Manager { get { return View?.Manager; } }
        public BaseView View { get; internal set; }
        public bool IsFloating { get; internal set; }
        public bool IsVisible { get { return Page != null; } }
        public bool IsActive { get { return View?.ActiveDocument == this; } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public SuperToolTip SuperTip { get; set; }
        internal TabPage Page { get; set; }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, BaseDocument document) { Menu = menu; Document = document; }
        public DXPopupMenu Menu { get; }
        public BaseDocument Document { get; }
        public bool Cancel { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class BaseDocumentCollection : List<BaseDocument> { }

    public class BaseView : Component
    {
        private TabControl tabs;

        public event DocumentEventHandler DocumentActivated;
        public event DocumentEventHandler DocumentAdded;
        public event DocumentEventHandler DocumentRemoved;
        public event DocumentEventHandler DocumentClosed;
        public event DocumentCancelEventHandler DocumentClosing;
        public event DocumentEventHandler Floating;
        public event DocumentEventHandler EndDocking;
        /// <summary>
        /// Floating, EndDocking and PopupMenuShowing are never raised by this stub, which has no
        /// floating windows and no tab header menu, whereas DevExpress raises them when a document
        /// floats, docks back or its tab is right-clicked.
        /// </summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public DocumentManager Manager { get; internal set; }
        public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();
        public BaseDocumentCollection FloatDocuments { get; } = new BaseDocumentCollection();
        public BaseDocument ActiveDocument { get { return Documents.FirstOrDefault(d => d.Page != null && d.Page == tabs?.SelectedTab); } }
        /// <summary>
        /// Always null in this stub; documents never float here, unlike DevExpress, where this is
        /// the active document in a floating window.
        /// </summary>
        public BaseDocument ActiveFloatDocument { get { return null; } }
        public BaseViewController Controller { get { return controller ?? (controller = new BaseViewController(this)); } }
        private BaseViewController controller;
        public AppearanceObject AppearancePage { get; } = new AppearanceObject();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal void Attach(Control container)
        {
            // A view attaches to one container only; setting another container later leaves the
            // tabs in the first one in this stub.
            if (container == null || tabs != null)
            {
                return;
            }
            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.SelectedIndexChanged += (s, e) => { BaseDocument document = ActiveDocument; if (document != null) { DocumentActivated?.Invoke(this, new DocumentEventArgs(document)); } };
            container.Controls.Add(tabs);
            foreach (BaseDocument document in Documents)
            {
                ShowPage(document);
            }
        }

        public BaseDocument AddDocument(Control control) { return AddDocument(control, control?.Text); }

        public BaseDocument AddDocument(Control control, string caption)
        {
            BaseDocument document = CreateDocument(control);
            document.Caption = caption;
            document.View = this;
            Documents.Add(document);
            ShowPage(document);
            DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
            return document;
        }

        protected virtual BaseDocument CreateDocument(Control control) { return new BaseDocument { Control = control }; }

        private void ShowPage(BaseDocument document)
        {
            if (tabs == null || document.Page != null || document.Control == null)
            {
                return;
            }
            TabPage page = new TabPage(document.Caption);
            if (document.Control is Form form)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Visible = true;
            }
            document.Control.Dock = DockStyle.Fill;
            page.Controls.Add(document.Control);
            document.Page = page;
            tabs.TabPages.Add(page);
        }

        public void ActivateDocument(Control control)
        {
            BaseDocument document = Documents.FirstOrDefault(d => d.Control == control);
            if (document?.Page != null)
            {
                tabs.SelectedTab = document.Page;
            }
        }

        /// <summary>Asks DocumentClosing, then removes the document's page and disposes its control.</summary>
        public bool CloseDocument(BaseDocument document)
        {
            DocumentCancelEventArgs closing = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, closing);
            if (closing.Cancel)
            {
                return false;
            }
            RemoveDocument(document);
            DocumentClosed?.Invoke(this, new DocumentEventArgs(document));
            // The control is disposed here but RemoveDocument leaves it alive; in both cases
            // DocumentRemoved is raised before DocumentClosed.
            document.Control?.Dispose();
            return true;
        }

        public void RemoveDocument(BaseDocument document)
        {
            if (document.Page != null)
            {
                tabs?.TabPages.Remove(document.Page);
                document.Page.Controls.Clear();
                document.Page.Dispose();
                document.Page = null;
            }
            Documents.Remove(document);
            DocumentRemoved?.Invoke(this, new DocumentEventArgs(document));
        }

        public void BeginUpdate() { tabs?.SuspendLayout(); }
        public void EndUpdate() { tabs?.ResumeLayout(); }

        protected virtual void OnDispose() { }

        protected virtual void RaiseFloating(DocumentEventArgs e) { Floating?.Invoke(this, e); }
        protected virtual void RaiseEndDocking(DocumentEventArgs e) { EndDocking?.Invoke(this, e); }
        protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { PopupMenuShowing?.Invoke(this, e); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            base.Dispose(disposing);
        }
    }

    public class BaseViewController
    {
        public BaseViewController(BaseView view) { View = view; }
        public BaseView View { get; }
        public bool Close(BaseDocument document) { return View.CloseDocument(document); }
        public bool Activate(BaseDocument document) { if (document?.Control != null) { View.ActivateDocument(document.Control); } return document != null; }
        public bool Dock(BaseDocument document) { if (document != null) { document.IsFloating = false; } return document != null; }
        /// <summary>
        /// Floating is not supported in this stub: Float always returns false and leaves the
        /// document docked, whereas DevExpress moves it into a floating window and returns true.
        /// </summary>
        public bool Float(BaseDocument document) { return false; }
        public bool Select(BaseDocument document) { return Activate(document); }
        public void CloseAll() { foreach (BaseDocument document in View.Documents.ToList()) { Close(document); } }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class Document : BaseDocument
    {
        public DocumentGroup Parent { get; internal set; }
    }

    public class DocumentGroupProperties
    {
        public bool AllowHtmlDraw { get; set; }
        public DefaultBoolean ShowTabHeader { get; set; }
        public int MaxTabWidth { get; set; }
    }

    public class DocumentGroupCollection : List<DocumentGroup> { }

    public class DocumentGroup
    {
        public List<Document> Items { get; } = new List<Document>();
        public Document SelectedDocument { get; set; }
        public bool Visible { get; set; } = true;
        public DocumentGroupProperties Properties { get; } = new DocumentGroupProperties();
    }

    public class TabbedView : BaseView
    {
        public TabbedView() { }
        public TabbedView(IContainer container) : this() { container?.Add(this); }

        /// <summary>
        /// DocumentGroups stays empty in this stub and every document goes on one TabControl,
        /// whereas a DevExpress tabbed view places documents into groups it lists here.
        /// </summary>
        public DocumentGroupCollection DocumentGroups { get; } = new DocumentGroupCollection();
        public DocumentGroupProperties DocumentGroupProperties { get; } = new DocumentGroupProperties();
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public DefaultBoolean EnableFreeLayoutMode { get; set; }

        protected override BaseDocument CreateDocument(System.Windows.Forms.Control control) { return new Document { Control = control }; }
    }

    public class DocumentProperties : BaseDocumentProperties
    {
        public bool UseFormIconAsDocumentImage { get; set; }
    }
}
