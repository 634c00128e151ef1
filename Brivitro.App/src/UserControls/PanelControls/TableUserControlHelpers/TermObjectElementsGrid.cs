/*
 * Groups the parts of a term-elements grid (its panel, grid control, bulk-copy view, data links
 * column, hosting user control and object type) so they can be passed around as one unit.
 * Everything except the add-link bar button is fixed by the constructor. The button is assigned
 * afterwards.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    public class TermObjectElementsGrid
    {
        /// <summary>
        /// Only settable member; it stays null until a caller assigns it after construction.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem TermElementsAddLinkBarButtonItem
            { get; set; }
        public GridPanelUserControl TermElementGridPanelUserControl
        {
            get;
        }
        public GridControl ObjectElementsGrid
        {
            get;
        }
        public BulkCopyGridUserControl TermObjectElementsGridView
        {
            get;
        }
        /// <summary>
        /// Column of the grid that shows an element's data links.
        /// </summary>
        public GridColumn DataLinksGridColumn
        {
            get;
        }
        public UserControl UserControl
        {
            get;
        }

        /// <summary>
        /// Type of the object whose elements the grid lists.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectType
        {
            get;
        }

        /// <summary>
        /// Stores each argument as given, without null checks.
        /// </summary>
        public TermObjectElementsGrid(GridPanelUserControl termElementGridPanelUserControl, GridControl objectElementsGrid,
            BulkCopyGridUserControl termObjectElementsGridView, GridColumn dataLinksGridColumn, 
            UserControl userControl, SharedObjectTypeEnum.ObjectType objectType)
        {
            this.TermElementGridPanelUserControl = termElementGridPanelUserControl;
            ObjectElementsGrid = objectElementsGrid;
            TermObjectElementsGridView = termObjectElementsGridView;
            DataLinksGridColumn = dataLinksGridColumn;
            UserControl = userControl;
            ObjectType = objectType;
        }
    }
}
