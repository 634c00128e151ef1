/*
 * Builds one tab per DataLineageTabPage value except Default, tagging each tab with its value, and
 * holds the diagram's zoom factor and column visibility. The selected page is read and set through
 * those tags, and listeners hear of every real change in column visibility.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.DataLineage
{
    /// <summary>
    /// The data lineage tab of an object panel: one page per DataLineageTabPage, the diagram's
    /// zoom and whether the diagram shows columns.
    /// </summary>
    public class DataLineageUserControl : UserControl
    {
        /// <summary>
        /// Each zoom step multiplies or divides the factor by this value: from 1, one step in gives
        /// 1.25, two steps give 1.5625, and one step out from 1 gives 0.8.
        /// </summary>
        private const float ZoomStep = 1.25f;
        private readonly TabControl tabControl;
        private bool showColumns;

        /// <summary>Raised when the diagram's columns are shown or hidden.</summary>
        public event EventHandler ColumnsVisibilityChanged;

        public float ZoomFactor { get; private set; } = 1f;

        public bool ShowColumns
        {
            get => showColumns;
            set
            {
                // The event is raised only on a real change, so assigning the same value again
                // does not make listeners redraw.
                if (showColumns != value)
                {
                    showColumns = value;
                    ColumnsVisibilityChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public DataLineageTabPage SelectedPage
        {
            get => tabControl.SelectedTab?.Tag is DataLineageTabPage page ? page : DataLineageTabPage.Default;
            set
            {
                // A value with no tab, such as Default, leaves the selection as it is.
                var tab = tabControl.TabPages.Cast<TabPage>().FirstOrDefault(x => Equals(x.Tag, value));
                if (tab != null)
                {
                    tabControl.SelectedTab = tab;
                }
            }
        }

        public DataLineageUserControl()
        {
            tabControl = new TabControl { Dock = DockStyle.Fill, Name = "tabControl" };
            foreach (DataLineageTabPage page in Enum.GetValues(typeof(DataLineageTabPage)))
            {
                if (page != DataLineageTabPage.Default)
                {
                    tabControl.TabPages.Add(new TabPage(page.ToString()) { Tag = page, Name = page.ToString() });
                }
            }
            Controls.Add(tabControl);
        }

        public void ChangeZoom(bool zoomIn)
        {
            ZoomFactor = zoomIn ? ZoomFactor * ZoomStep : ZoomFactor / ZoomStep;
            tabControl.SelectedTab?.Invalidate(true);
        }
    }
}
