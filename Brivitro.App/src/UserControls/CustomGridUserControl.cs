using DevExpress.XtraGrid;

namespace Brivitro.App.UserControls
{
    /// <summary>
    /// Grid view of the descriptions import: a bulk copy grid whose columns the import processor
    /// builds.
    /// </summary>
    public class CustomGridUserControl : BulkCopyGridUserControl
    {
        public CustomGridUserControl()
        {
        }

        public CustomGridUserControl(GridControl grid)
            : base(grid)
        {
        }
    }
}
