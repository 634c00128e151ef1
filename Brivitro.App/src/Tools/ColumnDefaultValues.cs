/*
 * Groups a column's position and width with an optional grid band; the constructor leaves Band
 * null.
 */
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Brivitro.App.Tools
{
    public class ColumnDefaultValues
    {
        public int Position { get; set; }
        public int Width { get; set; }
        public GridBand Band { get; set; }

        public ColumnDefaultValues(int position, int width)
        {
            this.Position = position;
            this.Width = width;
        }
    }
}
