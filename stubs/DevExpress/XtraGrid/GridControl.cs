// Stand-in for the DevExpress WinForms control suite (XtraGrid): the grid control over Windows Forms' DataGridView.
// The grid's view (GridView) keeps the columns and settings; rows are the DataGridView's rows and a row handle is the row's index.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A grid control built on DataGridView, whose main view keeps the columns and settings and
    /// whose update counting suspends layout only on the outermost BeginUpdate.
    /// </summary>
    public class ViewCollection : List<BaseView> { }

    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class PaintExEventArgs : PaintEventArgs
    {
        public PaintExEventArgs(PaintEventArgs e) : base(e.Graphics, e.ClipRectangle) { Cache = new DevExpress.Utils.Drawing.GraphicsCache(e.Graphics); }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
    }

    public delegate void PaintExEventHandler(object sender, PaintExEventArgs e);

    /// <summary>
    /// Unlike DevExpress's GridControl, this class derives from DataGridView, so its rows,
    /// selection and painting are the DataGridView's own.
    /// </summary>
    public class GridControl : DataGridView, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;
        public const int NewItemRowHandle = -2147483647;
        public const int AutoFilterRowHandle = -2147483646;

        private BaseView mainView;
        private int updateCount;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AutoGenerateColumns = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = System.Drawing.SystemColors.Window;
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value)
                {
                    return;
                }
                mainView?.Detach();
                mainView = value;
                if (value != null && !ViewCollection.Contains(value))
                {
                    ViewCollection.Add(value);
                }
                mainView?.Attach(this);
            }
        }

        /// <summary>The main view; a grid without one gets a GridView on first use.</summary>
        public BaseView DefaultView { get { return MainView ?? (MainView = new GridView()); } }
        public BaseView FocusedView { get { return DefaultView; } }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public PersistentRepository ExternalRepository { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public object LevelTree { get; set; }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                DefaultView.OnDataSourceChanging();
                base.DataSource = value;
                DefaultView.OnDataSourceChanged();
            }
        }

        public bool IsUpdating { get { return updateCount > 0; } }

        public void BeginUpdate()
        {
            if (updateCount++ == 0)
            {
                SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                ResumeLayout();
                Invalidate();
            }
        }

        public void RefreshDataSource()
        {
            CurrencyManager manager = BindingContext != null && base.DataSource != null ? (CurrencyManager)BindingContext[base.DataSource, DataMember] : null;
            manager?.Refresh();
            Invalidate();
        }

        public void ForceInitialize() { DefaultView.SyncColumns(); }

        public void BeginInit() { }

        public void EndInit() { DefaultView.SyncColumns(); }

        /// <summary>
        /// The body is empty in this stub, so no preview appears, while DevExpress opens a print
        /// preview of the grid.
        /// </summary>
        public void ShowPrintPreview() { }

        /// <summary>Paint with a graphics cache, after the grid has painted itself.</summary>
        public event PaintExEventHandler PaintEx;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PaintEx != null)
            {
                PaintExEventArgs args = new PaintExEventArgs(e);
                PaintEx(this, args);
                args.Cache.Dispose();
            }
        }

        /// <summary>Raised for each key pressed in the grid before the grid handles it; a handler
        /// that sets Handled keeps the grid from handling the key.</summary>
        public event KeyEventHandler ProcessGridKey;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ProcessGridKey?.Invoke(this, e);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }
    }
}
